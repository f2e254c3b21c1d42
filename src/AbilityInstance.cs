/*
 * One use of an ability (skill) at a level, by a user on a target. What it shows while it runs,
 * the effects of ProcessEffectList, comes from the ability's performance row.
 */
using System.Collections.Generic;

public class AbilityInstance
{
    protected List<string> processEffectList = new List<string>();

    public AbilityInstance(int _abilityID, int _level, SmartActor _user, SmartActor _target)
    {
        SkillPerformanceRef performance = ConfigMng.Instance.GetSkillPerformanceRef(_abilityID);
        if (performance != null && performance.processEffectList != null)
        {
            processEffectList = performance.processEffectList;
        }
    }

    /// <summary>
    /// 施放过程中的特效
    /// </summary>
    public List<string> ProcessEffectList
    {
        get { return processEffectList; }
    }
}
