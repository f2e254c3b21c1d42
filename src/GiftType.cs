/// <summary>
/// Three explicit values from 0 to 2, with None as 0.
/// </summary>
public enum GiftType
{
    None = 0,
        //技能增强
    EffctCommon = 1,
    //宝箱增强
    EffectRewardBox = 2,

}
