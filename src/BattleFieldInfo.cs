/*
 * A battlefield the player can enter: its BattleField row and, from the server, the entries used
 * today and whether it is open.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class BattleFieldInfo
{
    protected BattleFieldRef refData;
    protected battle_times serverData;

    public BattleFieldInfo(BattleFieldRef _ref, battle_times _serverData)
    {
        refData = _ref;
        serverData = _serverData;
    }

    public int ID { get { return refData.id; } }

    public int BattleID { get { return refData.id; } }

    /// <summary>
    /// 进入等级
    /// </summary>
    public int Level { get { return refData.level; } }

    /// <summary>
    /// 每日次数
    /// </summary>
    public int Times { get { return refData.times; } }

    public BattleMap Text { get { return refData.text; } }

    public BattleReport MapPoint { get { return refData.mapPoint; } }

    public BattleFieldType BattleType { get { return refData.battleType; } }

    public List<int> AllrewardList { get { return refData.allrewardList; } }

    /// <summary>
    /// 今日已用次数
    /// </summary>
    public int BattleUseTimes { get { return (int)serverData.times; } }

    /// <summary>
    /// 是否开启
    /// </summary>
    public bool BattleState { get { return serverData.state == 1; } }
}
