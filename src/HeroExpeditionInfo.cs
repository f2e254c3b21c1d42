/*
 * An expedition task of the player: its row in expedition_task (name, level, stars, heroes needed,
 * rewards, the hero that brings an extra reward, the parts of the success rate); a task in
 * progress counts down to its end on the server clock.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class HeroExpeditionInfo
{
    protected HeroExpeditionData serverData;
    protected HeroExpeditionRef refData;

    public HeroExpeditionInfo(HeroExpeditionData _data)
    {
        serverData = _data;
        refData = ConfigMng.Instance.GetHeroTaskRef(_data.id);
    }

    public void UpdateTask(id_list _data)
    {
        serverData = new HeroExpeditionData(_data);
    }

    public void UpdateDoingTask(expedition_list _data)
    {
        serverData = new HeroExpeditionData(_data);
    }

    /// <summary>
    /// 剩余时间（秒），结束后为0
    /// </summary>
    public int TaskLeftTime
    {
        get { return UnityEngine.Mathf.Max(0, serverData.endTime - GameCenter.mainPlayerMng.CurTime); }
    }

    public int HeroTaskID
    {
        get { return serverData.id; }
    }

    public string TaskName
    {
        get { return refData.name; }
    }

    public int TaskLevel
    {
        get { return refData.level; }
    }

    public int TaskStar
    {
        get { return refData.star; }
    }

    public int NeedHeroNum
    {
        get { return refData.needHeroNum; }
    }

    public List<ExpeditionReward> RewardList
    {
        get { return refData.rewardList; }
    }

    /// <summary>
    /// 额外奖励的英雄及其头像（没有时为空）
    /// </summary>
    public int ExHeroID
    {
        get { return refData.exHeroId; }
    }

    public string ExHeroHeadIcon
    {
        get
        {
            EntourageRef hero = ConfigMng.Instance.GetEntourageRef(refData.exHeroId);
            return hero == null ? string.Empty : hero.headIcon;
        }
    }

    public int extraRewardID
    {
        get { return refData.extraReward; }
    }

    public float NumPercent
    {
        get { return refData.numPercent; }
    }

    public float StarPercent
    {
        get { return refData.starPercent; }
    }

    public float LevelPercent
    {
        get { return refData.levelPercent; }
    }
}
