// Tasks and the bag against the server stand-in, in process on free ports, from the boot on; and
// the rules they rest on.
using System;
using System.Linq;
using Xunit;

public class TaskItemTests : IDisposable
{
    GameServer.Server server;

    void Start(string script)
    {
        server = Game.StartWithServer(script);
        Game.Until(() => GameCenter.mainPlayerMng.MainPlayerInfo != null);
    }

    public void Dispose()
    {
        NetMsgMng.Close();
        server.Stop();
    }

    // the main player: the bag and task managers are built when it is
    const string Player = @"{ ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 1, ""coin"": 1000, ""diamond"": 5, ""server_time"": 1000 } }, ";

    const string TaskList = @"{ ""pt_task_list_d013"": { ""tasks"": [
        { ""taskid"": 1, ""taskstep"": 2, ""state"": 1, ""progress"": [ 3 ] },
        { ""taskid"": 5, ""taskstep"": 1, ""state"": 2, ""progress"": [] },
        { ""taskid"": 6, ""taskstep"": 1, ""state"": 1, ""progress"": [ 0 ] } ] } }";

    const string Bag = @"{ ""pt_item_info_d007"": { ""bag_lev"": 1, ""item_list"": [
        { ""id"": 101, ""type"": 2001, ""num"": 5, ""pos"": 1 },
        { ""id"": 102, ""type"": 3001, ""num"": 1, ""pos"": 10001 },
        { ""id"": 103, ""type"": 3002, ""num"": 1, ""pos"": 2 } ] } }";

    [Fact]
    public void TaskListBuildsTheTasksAndACommitSendsItsIdAndStep()
    {
        Start(@"{ ""connect"": [ " + Player + TaskList + " ] }");
        TaskMng mng = GameCenter.taskMng;
        Game.Until(() => mng.GetTaskInfo(1) != null);

        TaskInfo main = mng.GetTaskInfo(1);
        Assert.Equal(new object[] { TaskType.Main, 2, TaskStateType.Process, 2 }, new object[] { main.TaskType, main.Step, main.TaskState, main.TaskRow });
        Assert.Equal(new[] { 3 }, main.ProgressConditionList.ToArray());
        Assert.Equal(8, main.ConditionRefList[0].number);
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":" + (int)NetProtoType.C2S_ASKREWARDLIST, "\"data_One\":1,", "\"data_Two\":2,"));

        mng.C2S_ReqCommitTask(main.ID, main.Step);
        Game.Until(() => Game.Received(server, "pt_finish_task_d016", "\"taskid\":1,", "\"taskstep\":2"));
    }

    [Fact]
    public void TaskRulesFinishedTasksEndRewardsArePerStepAndACommittedTaskLeavesTheList()
    {
        Start(@"{ ""connect"": [ " + Player + TaskList + @" ],
          ""answers"": {
            ""pt_action_two_int_d012:" + (int)NetProtoType.C2S_ASKREWARDLIST + @""": [ { ""pt_task_rewards_info_d165"": { ""task_id"": 1, ""task_step"": 2, ""rewards"": [ { ""item_id"": 2001, ""item_num"": 4 } ] } } ],
            ""pt_finish_task_d016"": [ { ""pt_update_task_d014"": { ""tasks"": [ { ""taskid"": 1, ""taskstep"": 2, ""state"": 3, ""progress"": [ 8 ] } ] } } ] } }");
        TaskMng mng = GameCenter.taskMng;
        Game.Until(() => mng.GetTaskInfo(1) != null && mng.GetTaskInfo(1).RewardList.Count > 0);

        // a task the list gives as finished is kept among the ended ones
        Assert.True(mng.IsTaskEnded(5));
        Assert.False(mng.IsTaskStepping(5));
        // the rewards the server gives for a step belong to that step
        TaskInfo main = mng.GetTaskInfo(1);
        Assert.Equal(new[] { 2001, 4 }, new[] { main.RewardList[0].eid, main.RewardList[0].count });
        // the NPC a running task is committed to lists it, but not a one-time kill task
        Assert.Equal(new[] { 1 }, mng.GetNPCTaskList(0).Select(t => t.ID).ToArray());

        // once the server reports the committed task done, it moves from the running tasks to the ended ones
        mng.C2S_ReqCommitTask(1, 2);
        Game.Until(() => mng.IsTaskEnded(1));
        Assert.Null(mng.GetTaskInfo(1));
        Assert.Equal(new[] { 8 }, main.ProgressConditionList.ToArray());
    }

    [Fact]
    public void BagMessageFillsTheBagAndSellAndUseGoToTheServer()
    {
        Start(@"{ ""connect"": [ " + Player + Bag + " ] }");
        InventoryMng mng = GameCenter.inventoryMng;
        Game.Until(() => mng.BackPackDictionary.Count == 3);

        Assert.Equal(102, mng.EquipDictionary[(EquipSlot)1].InstanceID);
        Assert.Equal(5, mng.GetNumberByType(2001));
        Assert.Equal(new[] { 25, 2 }, new[] { mng.BagSumNum, mng.BagItemNum });
        Assert.Equal("Iron", mng.GetEquipInfoByID(101).ItemName);

        mng.C2S_UseItem(mng.GetEquipInfoByID(101));
        mng.C2S_SellItem(mng.GetEquipInfoByID(101));
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":1015,", "\"data_One\":101,", "\"data_Two\":1,"));
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":1007,", "\"data_One\":101,", "\"data_Two\":5,"));
    }

    [Fact]
    public void BagRulesChangesMoveWornEquipmentAndABetterBagItemIsFound()
    {
        Start(@"{ ""connect"": [ " + Player + Bag + @" ],
          ""answers"": { ""pt_action_d002:1010"": [ { ""pt_item_chg_d008"": { ""item_list"": [
            { ""id"": 101, ""type"": 2001, ""num"": 8, ""pos"": 1 },
            { ""id"": 102, ""type"": 3001, ""num"": 1, ""pos"": 3 } ] } } ] } }");
        InventoryMng mng = GameCenter.inventoryMng;
        Game.Until(() => mng.BackPackDictionary.Count == 3);

        // the worn sword is weaker than the great sword in the bag
        EquipmentInfo better = null;
        mng.OnBackpackHaveBetterEquipment += info => better = info;
        Assert.True(mng.IsHaveBeterEquipInBag());
        Assert.Equal(103, better.InstanceID);
        Assert.Equal(new[] { 100, 150 }, new[] { mng.GetEquipInfoByID(102).GS, better.GS });
        // the worn sword can be strengthened and starred up (coin and iron enough), no gem feeds it
        Assert.Equal(new[] { true, true, false }, new[] { FunctionTipTag.Strenge, FunctionTipTag.StarUp, FunctionTipTag.Inlay }.Select(GameCenter.mainPlayerMng.HaveRedPoint));

        // a change taking the sword off empties its slot; a bigger stack is told as an added item
        EquipmentInfo added = null;
        mng.OnBackpackAddItem += info => added = info;
        mng.C2S_ArrangeBag();
        Game.Until(() => mng.EquipDictionary.Count == 0);
        Assert.Equal(8, mng.GetNumberByType(2001));
        Assert.Equal(101, added.InstanceID);
    }

    [Fact]
    public void TreasureBoxCountsDownToOpenAndIsSetOpen()
    {
        Start(@"{ ""connect"": [ " + Player + @"{ ""pt_royal_box_info_d168"": { ""royal_box_astrict"": 1, ""royal_box_time"": 2, ""royal_box_list"": [
            { ""id"": 7, ""get_time"": 100, ""state"": 0, ""remain_time"": 30 },
            { ""id"": 8, ""get_time"": 120, ""state"": 2, ""remain_time"": 0 } ] } } ] }");
        InventoryMng mng = GameCenter.inventoryMng;
        Game.Until(() => mng.tfBoxInfoList.Count == 2);

        TFBoxInfo box = mng.GetCurProccingBox();
        Assert.Equal(7u, box.serverData.id);
        int left = box.RemainTime;
        Assert.InRange(left, 1, 30);
        Game.Frames(100);
        Assert.True(box.RemainTime < left);

        mng.SetState(box, TFBoxInfo.State.Open);
        Assert.Null(mng.GetCurProccingBox());
        Assert.True(mng.IsHaveOtherActionBox());
    }
}
