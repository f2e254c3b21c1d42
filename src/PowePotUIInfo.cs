/*
 * What a furnace panel shows: the furnace's row (FurnConfig), its level from the server's list, the
 * level steps (LevelConfig) for the property now and the next level's cost, and the player's
 * level and materials against what opening or raising it takes.
 */
using System.Collections.Generic;

/// <summary>
/// Costs and values come from this furnace's step list in ConfigMng; a level with no step yields
/// zero cost and value.
/// </summary>
public class PowePotUIInfo
{
    protected PowerFurnRef refData;
    protected int level;

    /// <param name="_level">服务器给的等级，未开启为-1</param>
    public PowePotUIInfo(PowerFurnRef _ref, int _level)
    {
        refData = _ref;
        level = _level;
    }

    public PowerFurnRef CurPowerFurnRef { get { return refData; } }

    public string Name { get { return refData.name; } }

    public bool IsOpen { get { return level >= 0; } }

    /// <summary>
    /// Unopened (-1) reads as level 0, so step lookups for an unopened furnace use levels 0 and 1.
    /// </summary>
    public int Level { get { return level < 0 ? 0 : level; } }

    public int NeedPlayerLv { get { return refData.needLv; } }

    public bool PlayerLevelIsEnough { get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.needLv; } }

    public int RequireEpLv { get { return refData.needEpLv; } }

    /// <summary>
    /// Finds the step whose level equals _level; null when the furnace has no step list or no such
    /// level.
    /// </summary>
    protected PowerFurnLevelStepRef GetStep(int _level)
    {
        List<PowerFurnLevelStepRef> steps;
        if (!ConfigMng.Instance.powerFurnLevelRefDic.TryGetValue(refData.id, out steps))
        {
            return null;
        }
        return steps.Find(delegate(PowerFurnLevelStepRef _step) { return _step.level == _level; });
    }

    /// <summary>
    /// With steps for levels 1 to 10 and level 10, step 11 is absent, so this is true.
    /// </summary>
    public bool IsMaxLevel { get { return GetStep(Level + 1) == null; } }

    /// <summary>
    /// 当前属性，如"HP+100"
    /// </summary>
    public string Attribution
    {
        get
        {
            PowerFurnLevelStepRef step = GetStep(Level);
            // A missing step shows value 0 after the plus sign.
            return ConfigMng.Instance.GetAttributeTypeName(refData.attribute) + "+" + (step == null ? 0 : step.value);
        }
    }

    protected int HaveItemNum { get { return GameCenter.inventoryMng.GetNumberByType(refData.item); } }

    public string NeedItemName
    {
        get
        {
            EquipmentRef item = ConfigMng.Instance.GetEquipmentRef(refData.item);
            return item == null ? string.Empty : item.name;
        }
    }

    protected int LevelUpNeedItemNum
    {
        get
        {
            PowerFurnLevelStepRef step = GetStep(Level + 1);
            return step == null ? 0 : step.num;
        }
    }

    /// <summary>
    /// Shows owned over needed, e.g. 3 owned against a step num of 5 gives "3/5"; at max level the
    /// need is 0.
    /// </summary>
    public string LevelUpNeedItemNumText { get { return HaveItemNum + "/" + LevelUpNeedItemNum; } }

    public int LevelUpNeedCoinNum
    {
        get
        {
            PowerFurnLevelStepRef step = GetStep(Level + 1);
            return step == null ? 0 : step.coin;
        }
    }

    public bool UpLevelMaterialIsEnough { get { return HaveItemNum >= LevelUpNeedItemNum; } }

    /// <summary>
    /// Opening uses the furnace row's openNum, not a level step.
    /// </summary>
    public string OpenNeedItemNumText { get { return HaveItemNum + "/" + refData.openNum; } }

    public int OpenNeedCoinNum { get { return refData.openCoin; } }

    public bool OpenMaterialIsEnough { get { return HaveItemNum >= refData.openNum; } }
}
