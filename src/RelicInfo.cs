/*
 * A relic: what it is (relicConfig), the server's state of it (level, 0 while not got; debris held;
 * restore step), and what follows: whether it can be got, levelled or restored, the debris a level
 * needs (relicItemNumConfig), its highest level (its skill levels), and its restore steps
 * (relicRecoverlv: the bonus % each step reaches and its cost).
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Mixes one relic's static config with its latest server state and derives whether each action is
/// open now.
/// </summary>
public class RelicInfo
{
    /// <summary>
    /// RelicMng builds a RelicInfo only for ids that have a config, so this is set.
    /// </summary>
    protected RelicRef refData;
    protected int serverLv;
    protected int serverDebrisNum;
    protected int fixStep;

    /// <summary>
    /// The three server fields stay 0 until Update runs, so a fresh instance counts as not got.
    /// </summary>
    public RelicInfo(int _id)
    {
        refData = ConfigMng.Instance.GetRelicRef(_id);
    }

    /// <summary>
    /// Each server record overwrites all three values; nothing is added up.
    /// </summary>
    public void Update(relic_info _info)
    {
        serverLv = (int)_info.lev;
        serverDebrisNum = (int)_info.debris;
        fixStep = (int)_info.fix_lv;
    }

    public int ID { get { return refData.id; } }
    public string Name { get { return refData.name; } }
    public string RelicIconName { get { return refData.icon; } }
    public string RelicPic { get { return refData.relicPic; } }
    public string Describe { get { return refData.describe; } }
    public string Description { get { return refData.description; } }
    public List<RelicProp> PropList { get { return refData.propList; } }
    public List<RelicProp> actProp { get { return refData.actProp; } }
    public int GS { get { return refData.gs; } }
    public int actGs { get { return refData.actGs; } }
    public int NeedNum { get { return refData.needNum; } }
    public int OpenLv { get { return refData.openLv; } }
    public int FixItemID { get { return refData.fixItem; } }
    public int FixChipID { get { return refData.chipId; } }

    public int ServerLv { get { return serverLv; } }
    public int ServerDebrisNum { get { return serverDebrisNum; } }

    public bool ServerHasGot
    {
        get { return serverLv > 0; }
    }

    /// <summary>
    /// 未获得且碎片已够
    /// </summary>
    public bool CanGet
    {
        get { return !ServerHasGot && serverDebrisNum >= NeedNum; }
    }

    public int MaxLev
    {
        // The highest level equals the number of skill levels configured for this relic.
        get { return ConfigMng.Instance.GetRelicLevelSkillCount(ID); }
    }

    /// <summary>
    /// 当前等级升级所需的碎片
    /// </summary>
    public int UpNeedNum
    {
        get
        {
            // The cost is looked up by the current level: at level 3 it is the num of the level-3
            // row. Not got, or no row, gives 0.
            RelicExpRef exp = ServerHasGot ? ConfigMng.Instance.GetRelicItemNumRef(serverLv) : null;
            return exp == null ? 0 : exp.num;
        }
    }

    public bool RelicCanUp
    {
        // Example: level 3, MaxLev 5, 10 debris, UpNeedNum 8 gives true; at level 5 it is false
        // whatever the debris.
        get { return ServerHasGot && serverLv < MaxLev && serverDebrisNum >= UpNeedNum; }
    }

    /// <summary>
    /// 下一步修复，已修复完整时为空
    /// </summary>
    protected RelicRecoverLvRef NextFix
    {
        // fixStep counts the steps already done, so the next step is row fixStep+1. Once fixStep
        // reaches fixLv this is null.
        get { return fixStep < refData.fixLv ? ConfigMng.Instance.GetRecoverLvRef(fixStep + 1) : null; }
    }

    /// <summary>
    /// 修复的属性加成（%）
    /// </summary>
    public int CurFixLv
    {
        // The bonus is that of the last step done. Example: fixStep 2 gives the percent of row 2;
        // before any step it is 0.
        get { return fixStep > 0 ? ConfigMng.Instance.GetRecoverLvRef(fixStep).percent : 0; }
    }

    public int MaxFixLv
    {
        // The bonus the relic reaches when fully restored, read from its last step row.
        get { return refData.fixLv > 0 ? ConfigMng.Instance.GetRecoverLvRef(refData.fixLv).percent : 0; }
    }

    public int Protrty { get { return CurFixLv; } }
    /// <summary>
    /// Once fully restored, the next bonus shows the current one, and the costs below become 0.
    /// </summary>
    public int NextProtrty { get { return NextFix == null ? CurFixLv : NextFix.percent; } }
    public int FixItemNum { get { return NextFix == null ? 0 : NextFix.itemNum; } }
    public int FixChipNum { get { return NextFix == null ? 0 : NextFix.chipNum; } }
    public int GoldNum { get { return NextFix == null ? 0 : NextFix.gold; } }

    /// <summary>
    /// 已开放修复，未修复完整，碎片、物品和金币都够
    /// </summary>
    public bool RelicCanFix
    {
        get
        {
            // Every condition must hold. The debris checked is the relic's own count, while the
            // item comes from the inventory and the gold from the main player.
            return ServerHasGot && serverLv >= OpenLv && NextFix != null && serverDebrisNum >= FixChipNum
                && GameCenter.inventoryMng.GetNumberByType(FixItemID) >= FixItemNum && GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= GoldNum;
        }
    }
}
