/*
 * One monster of the hero challenge (a herosChallenge row): where it is fought, what it drops, and
 * its state: locked below its level, alive, or killed once the server's progress has passed it.
 */
using System.Collections.Generic;

public class HeroKillerInfo
{
    public enum MonsterState
    {
        None,//未开启
        Live,
        Dead,
        WIN,
    }

    protected HerosChallengeRef refData;
    protected int playerLevel;
    protected int process;
    public MonsterState monsterState = MonsterState.None;

    public HeroKillerInfo(HerosChallengeRef _ref, int _level)
    {
        refData = _ref;
        UpdateMonsterState(_level);
    }

    public int LocalID { get { return refData.id; } }

    public int DungeonID { get { return refData.dungeonId; } }

    public string MonsterName { get { return refData.name; } }

    public string MonsterDes { get { return refData.des; } }

    public string MonsterHeadIcon { get { return refData.icon; } }

    public List<EquipmentInfo> RewardList
    {
        get { return GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(refData.reward); }
    }

    /// <summary>
    /// 玩家等级变化
    /// </summary>
    public void UpdateMonsterState(int _level)
    {
        playerLevel = _level;
        Refresh();
    }

    /// <summary>
    /// 服务器进度：已击杀的怪物数
    /// </summary>
    public void UpdateServerData(int _process)
    {
        process = _process;
        Refresh();
    }

    protected void Refresh()
    {
        if (LocalID <= process) monsterState = MonsterState.Dead;
        else monsterState = playerLevel >= refData.level ? MonsterState.Live : MonsterState.None;
    }
}
