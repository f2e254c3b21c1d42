/*
 * The treasure hunt the player is on: the point (scene, position, area, guarding enemy and the
 * rewards for the player's class, from archeologyPoint and archeologyEnemy), the hunts done
 * today, and the reward multiple. Each try raises the multiple one step or fails, and a failed try
 * ends the raising, so the step reached is the tries, less one when the last try failed.
 */
using System.Collections.Generic;
using UnityEngine;

public class SearchTreasureInfo
{
    /// <summary>
    /// 每天的寻宝次数
    /// </summary>
    public const int MaxNum = 10;

    protected ArcheologyPointRef refData;
    /// <summary>
    /// 今天已完成的寻宝次数
    /// </summary>
    public int curNum;
    /// <summary>
    /// 已尝试加倍的次数
    /// </summary>
    public int curRefreshTimes;
    /// <summary>
    /// 最近一次加倍是否成功
    /// </summary>
    public bool RefreshMultipleSuceesss;
    public int SceneID;
    public Vector3 MapPoint;
    public string MapPointDes = string.Empty;
    public string EnemyName = string.Empty;
    public List<EquipmentInfo> RewardList = new List<EquipmentInfo>();

    public SearchTreasureInfo(int _id, int _time, int _prof, int _addRewardsTime, int _addRewardsSucceed)
    {
        curNum = _time;
        curRefreshTimes = _addRewardsTime;
        RefreshMultipleSuceesss = _addRewardsSucceed > 0;
        refData = ConfigMng.Instance.GetArcheologyPointRef(_id);
        if (refData == null) return;
        SceneID = refData.scene;
        MapPoint = new Vector3(refData.x, 0, refData.z);
        MapPointDes = refData.des;
        ArcheologyEnemyRef enemy = ConfigMng.Instance.GetArcheologyEnemyRefTable(refData.enemy);
        if (enemy != null)
        {
            EnemyName = enemy.name;
        }
        List<DropContentRef> drops = ConfigMng.Instance.GetDropItemListByDropId(refData.reward);
        for (int i = 0; i < drops.Count; i++)
        {
            if (drops[i].profNeededList[0] == 0 || drops[i].profNeededList[0] == _prof)
            {
                RewardList.Add(new EquipmentInfo(drops[i].rewardItemId, drops[i].rewardNum, EquipmentBelongTo.PREVIEW));
            }
        }
    }

    /// <summary>
    /// 今天的寻宝次数
    /// </summary>
    public string CurAdventureNum
    {
        get { return curNum + "/" + MaxNum; }
    }

    /// <summary>
    /// 今天的寻宝已做完
    /// </summary>
    public bool isEnd
    {
        get { return curNum >= MaxNum; }
    }

    /// <summary>
    /// 已点过加倍（之后只能雇佣小队）
    /// </summary>
    public bool IsAlreadyClickMultipleBtn
    {
        get { return curRefreshTimes > 0; }
    }

    /// <summary>
    /// 奖励倍数的档数
    /// </summary>
    protected int MaxStep
    {
        get { return refData == null ? -1 : refData.multiple.Count - 1; }
    }

    /// <summary>
    /// 当前的档
    /// </summary>
    protected int CurStep
    {
        get { return Mathf.Clamp(RefreshMultipleSuceesss ? curRefreshTimes : curRefreshTimes - 1, 0, MaxStep); }
    }

    /// <summary>
    /// 不能再加倍：失败过或已到最高档
    /// </summary>
    public bool IsStopMultipleRefresh
    {
        get { return (curRefreshTimes > 0 && !RefreshMultipleSuceesss) || CurStep >= MaxStep; }
    }

    public int RewardMutiple
    {
        get { return MaxStep < 0 ? 0 : refData.multiple[CurStep]; }
    }

    public int NextRewardMutiple
    {
        get { return MaxStep < 0 ? 0 : refData.multiple[Mathf.Min(CurStep + 1, MaxStep)]; }
    }

    public string CurRefreshTimesText
    {
        get { return curRefreshTimes + "/" + MaxStep; }
    }

    public string RefreshSuccessRate
    {
        get { return MaxStep < 0 ? string.Empty : refData.rate[CurStep] + "%"; }
    }

    public int RefreshMultipleFee
    {
        get { return MaxStep < 0 ? 0 : refData.cost[CurStep]; }
    }
}
