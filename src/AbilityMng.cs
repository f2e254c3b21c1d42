/*
 * Abilities (skills) used in the scene, as far as this slice needs them: the event of the main
 * player being hit, which windows that a hit interrupts bind.
 */
using System;

public class AbilityMng
{
    /// <summary>
    /// 主角被攻击（参数为攻击者）
    /// </summary>
    public Action<SmartActor> OnMainPlayerBeHit;

    public static AbilityMng CreateNew()
    {
        if (GameCenter.abilityMng == null)
        {
            return new AbilityMng();
        }
        return GameCenter.abilityMng;
    }
}
