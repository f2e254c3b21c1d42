// The recharge rewards against the server stand-in, in process on free ports,
// from the boot on; and the rules they rest on.
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using Xunit;

/// <summary>
/// Each test starts its own server. Dispose stops it without a null check, so every test in this
/// class must call Start.
/// </summary>
public class RewardTests : IDisposable
{
    GameServer.Server server;

    // The managers that read the main player are made when it arrives.
    const string Player = @"{ ""pt_usr_info_b102"": { ""uid"": 9, ""name"": ""Kai"", ""prof"": 3, ""level"": 1 } }";

    void Start(string script)
    {
        server = Game.StartWithServer(script);
    }

    public void Dispose()
    {
        NetMsgMng.Close();
        server.Stop();
    }

    [Fact]
    public void GiftRechargeInfoShowsReachedStepsAndAClaimGoesToTheServer()
    {
        // The day steps are the type 3 gifts, 100 and 500. The type 5 gift, already picked, is the
        // only total step.
        Start(@"{ ""connect"": [ " + Player + @", { ""pt_gift_recharge_info_d304"": { ""startTime"": 10, ""endTime"": 90,
            ""day_recharge"": 300, ""day_spend"": 0, ""all_recharge"": 0, ""all_spend"": 0, ""gifts"": [
            { ""starNum"": 100, ""picked"": 0, ""type"": 3, ""products"": [ { ""item_id"": 5, ""item_num"": 20 } ] },
            { ""starNum"": 500, ""picked"": 0, ""type"": 3, ""products"": [] },
            { ""starNum"": 50, ""picked"": 1, ""type"": 5, ""products"": [] } ] } } ] }");
        // the kept manager may still hold the last game's info until this player arrives
        Game.Until(() => GameCenter.rechargeRewardMng != null && GameCenter.rechargeRewardMng.CurGiftRechargeInfo != null
            && GameCenter.rechargeRewardMng.CurGiftRechargeInfo.DayRecharge == 300);
        RechargeRewardMng mng = GameCenter.rechargeRewardMng;

        Assert.Equal(new[] { 100u, 500u }, mng.CurGiftRechargeInfo.DayRechargeList.Select(g => g.starNum));
        Assert.Single(mng.CurGiftRechargeInfo.AllRechargeList);
        // Only the 100 step is both reached by the 300 recharged today and unpicked. The picked 50
        // step leaves no total red point.
        Assert.Equal(new List<int> { 100 }, mng.DayChargeRedPoint);
        Assert.Empty(mng.AllChargeRedPoint);

        // The claim goes out as d012 action 106, with data_One set to DayCharge's value 3 and
        // data_Two to the step 100.
        mng.C2S_RequestReceiveGiftReward((int)GmRechargeType.DayCharge, 100, new List<EquipmentInfo>());
        Game.Until(() => Game.Received(server, "pt_action_two_int_d012", "\"action\":106", "\"data_One\":3", "\"data_Two\":100"));
    }
}

public class RewardRuleTests
{
    [Fact]
    public void RewardRowTurnsClaimableAtItsValueAndStaysClaimed()
    {
        // The row's threshold is day 3: a value of 2 keeps it unclaimable and 3 makes it
        // claimable.
        ChargeLoginRewardInfo info = new ChargeLoginRewardInfo(new ChargeLoginRedRewardRef { id = 1, day = 3 }, 1);
        info.UpdataServerDataValue(2);
        Assert.Equal(RewardState.CannotGet, info.rewardState);
        info.UpdataServerDataValue(3);
        Assert.Equal(RewardState.CanGet, info.rewardState);
        info.UpdataServerDataAfterGoted();
        // Once claimed, a larger value no longer changes the state.
        info.UpdataServerDataValue(5);
        Assert.Equal(RewardState.IsGoted, info.rewardState);
    }

    [Fact]
    public void ChestPityCountsWithinItsCycle()
    {
        RandomChestInfo info = new RandomChestInfo(new DrawRef { id = 2, dropTimes = 10 });
        // 23 draws in cycles of 10 leaves 3 within the current cycle, shown as "3/10". A chest
        // with no row shows an empty string.
        info.UpdataCumulativeNum(23, 0, 0, 0);
        Assert.Equal("3/10", info.CumulativeNum);
        Assert.Equal(string.Empty, new RandomChestInfo().CumulativeNum);
    }
}
