using System;
using UnityEngine;
using Xunit;

public class WindowTests
{
    [Fact]
    public void QuitBoxCancelReleasesItAndQuitEndsTheProgram()
    {
        Game.Start();
        Game.Do("open QUITWND");
        Assert.Contains("QuitBox", Game.Do("show"));

        Game.Do("click UIRoot/QuitBox/cancel");
        Assert.Null(GameCenter.uIMng.GetGui<QuitBox>());
        Assert.False(EngineLoop.QuitRequested);

        // the window must be opened again because cancel released it
        Game.Do("open QUITWND");
        Game.Do("click UIRoot/QuitBox/quit");
        Assert.True(EngineLoop.QuitRequested);
    }

    [Fact]
    public void WeakNetworkOpensAboveANormalWindow()
    {
        Game.Start();
        GameCenter.uIMng.SwitchToUI(GUIType.QUITWND);
        GameCenter.uIMng.SwitchToUI(GUIType.WEAKNETWORK);
        WeakNetworkWnd weak = GameCenter.uIMng.GetGui<WeakNetworkWnd>();
        QuitBox quit = GameCenter.uIMng.GetGui<QuitBox>();
        Assert.Equal(GUIZLayer.TOPMOST, weak.Layer);
        // the weak-network window must get a smaller local z than the quit box, and the quit box
        // must stay active, so a topmost window does not close a normal one
        Assert.True(weak.transform.localPosition.z < quit.transform.localPosition.z);
        Assert.True(quit.isActiveAndEnabled);
    }
}

public class WindowSwitchTests : IDisposable
{
    GameServer.Server server;

    /// <summary>
    /// runs after each test: closes the client message manager, then stops the server that the test
    /// started
    /// </summary>
    public void Dispose()
    {
        NetMsgMng.Close();
        server.Stop();
    }

    [Fact]
    public void SubWindowSwitchesByToggleAndExclusiveWindowsCloseEachOther()
    {
        // the recycle tab works on the bag: the player is in the game
        server = Game.StartWithServer(@"{ ""connect"": [ { ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 1 } } ] }");
        // waits for the login reply to create the inventory manager before any window is switched
        Game.Until(() => GameCenter.inventoryMng != null);
        GameCenter.uIMng.SwitchToUI(GUIType.QUITWND);
        GameCenter.uIMng.SwitchToUI(GUIType.RECYCLE);
        RecycleWnd recycle = GameCenter.uIMng.GetGui<RecycleWnd>();
        Assert.True(recycle.recycleTog.value);

        Game.Do("click UIRoot/Recycle_pane/synthesisTog");
        Assert.True(recycle.transform.Find("synthesis").gameObject.activeSelf);
        Assert.False(recycle.transform.Find("recycle").gameObject.activeSelf);
        Assert.False(recycle.recycleTog.value);

        // INFORMATION closes the recycle window, keeps the quit box, and becomes the current open
        // type
        Game.Do("open INFORMATION");
        Assert.NotNull(GameCenter.uIMng.GetGui<StateWnd>());
        Assert.Null(GameCenter.uIMng.GetGui<RecycleWnd>());
        Assert.NotNull(GameCenter.uIMng.GetGui<QuitBox>());
        Assert.Equal(GUIType.INFORMATION, GameCenter.uIMng.CurOpenType);

        // a window opened with a sub-window that it only marks on its tab opens that sub-window
        Game.Do("open RECYCLE SYNTHESIS");
        Assert.True(UIConsole.Find("UIRoot/Recycle_pane/synthesis") != null && UIConsole.Find("UIRoot/Recycle_pane/recycle") == null);
    }
}
