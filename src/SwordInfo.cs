/*
 * The rubbish sword at a level (glorySword): its properties and power, and the gold and items the
 * next level costs. It cannot pass the player's level.
 */
using System.Collections.Generic;

public class SwordInfo
{
    protected GlorySword refData;
    protected int curLev;

    public SwordInfo(int _lev)
    {
        curLev = _lev;
        refData = ConfigMng.Instance.GetRubbishSwordRef(_lev);
    }

    public int CurLev { get { return curLev; } }
    public int Price { get { return refData == null ? 0 : refData.price; } }
    public int ItemId { get { return refData == null ? 0 : refData.itemId; } }
    public int ItemNum { get { return refData == null ? 0 : refData.itemNum; } }
    public int Gs { get { return refData == null ? 0 : refData.gs; } }
    public List<RelicProp> SwordProp { get { return refData == null ? new List<RelicProp>() : refData.propList; } }

    public int MaxLev
    {
        get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level; }
    }

    /// <summary>
    /// 物品、金币和角色等级都够升级
    /// </summary>
    public bool IsUp
    {
        get
        {
            return refData != null && curLev < MaxLev && GameCenter.inventoryMng.GetNumberByType(ItemId) >= ItemNum
                && GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= Price;
        }
    }
}
