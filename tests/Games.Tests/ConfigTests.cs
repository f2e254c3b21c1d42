/*
 * Boots the game for each test and checks the config manager it leaves behind: every table loader
 * is done, lookups by key and by row scan work, list lookups keep table order, and a table with no
 * file is empty. The second test checks that a missing id reads as null and is reported as an
 * error through Application.logMessageReceived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

public class ConfigTests
{
    // The boot starts every table loader.
    static ConfigMng LoadAll()
    {
        Game.Start();
        return ConfigMng.Instance;
    }

    [Fact]
    public void EveryLoaderFinishesAndTablesAnswerFromTheirRows()
    {
        ConfigMng mng = LoadAll();
        Assert.Equal(0, mng.Pendings);

        // keyed lookups
        Assert.Equal("Full", mng.GetParaRef(831).des);
        Assert.Equal(832, mng.GetParaDesRef("Maintenance").id);
        Assert.Equal(GUIType.RECYCLE, mng.GetSubGUITypeBelong(SubGUIType.SYNTHESIS));
        Assert.Equal(GUIType.PET, mng.GetSubGUITypeBelong(SubGUIType.PETSKill));
        Assert.Equal(GUIType.NONE, mng.GetSubGUITypeBelong(SubGUIType.CLOTH));
        Assert.Equal(2, mng.GetServerMSGRef(2).id);

        // lookups that scan the rows
        Assert.Equal(1, mng.GetArenaRewardRef(1).id);
        // 10 and 11 fall in different rows, so this pair pins where row 2's span ends and row 3's
        // begins; 500 matches no row.
        Assert.Equal(2, mng.GetArenaRewardRef(10).id);
        Assert.Equal(3, mng.GetArenaRewardRef(11).id);
        Assert.Null(mng.GetArenaRewardRef(500));
        Assert.Equal(2, mng.GetBattleRefBySceneId(302).id);
        Assert.Null(mng.GetBattleRefBySceneId(1));

        // a list lookup keeps the table's row order
        List<DropContentRef> drops = mng.GetDropItemListByDropId(10);
        // Rows 3 and 1 both carry drop id 10 and come back in table order, not id order.
        Assert.Equal(new[] { 3, 1 }, drops.ConvertAll(d => d.id).ToArray());
        Assert.Empty(mng.GetDropItemListByDropId(99));

        // a table without a file loaded empty
        Assert.Equal(0, mng.GetFortressRefTable().Count);
    }

    [Fact]
    public void MissingIdReadsAsNullAndIsLogged()
    {
        ConfigMng mng = LoadAll();
        Assert.Null(mng.GetParaRef(123456));

        StringWriter log = new StringWriter();
        UnityEngine.Application.LogCallback onLog = (text, stack, type) => log.WriteLine(type + " " + text);
        // The handler goes on a static delegate, so the finally block removes it; left on, it
        // would keep writing this test's log during later tests.
        UnityEngine.Application.logMessageReceived += onLog;
        try
        {
            Assert.Null(mng.GetServerMSGRef(123456));
            Assert.Null(mng.GetBattleFieldRef(123456));
        }
        finally
        {
            UnityEngine.Application.logMessageReceived -= onLog;
        }
        // Only the two lookups made during the capture count here: at least one error line must
        // name 123456.
        Assert.Contains("Error", log.ToString());
        Assert.Contains("123456", log.ToString());
    }
}
