using UnityEngine;
using Xunit;

public class WindowTests
{
    [Fact]
    public void QuitBoxCancelReleasesItAndQuitEndsTheProgram()
    {
        Game.Start();
        GameCenter.uIMng.SwitchToUI(GUIType.QUITWND);
        Assert.Contains("QuitBox", Game.Do("show"));

        Game.Do("click UIRoot/QuitBox/cancel");
        Assert.Null(GameCenter.uIMng.GetGui<QuitBox>());
        Assert.False(EngineLoop.QuitRequested);

        GameCenter.uIMng.SwitchToUI(GUIType.QUITWND);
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
        Assert.True(weak.transform.localPosition.z < quit.transform.localPosition.z);
        Assert.True(quit.isActiveAndEnabled);
    }
}
