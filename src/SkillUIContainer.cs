/*
 * The skill window's skill slots (the SkillUI children of the view, in order): RefreshItems fills
 * one slot a skill and selects again the skill selected before (at first the first learned one);
 * a click on a learned skill selects it. Each selection is told by OnSelectItemEvent.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillUIContainer : MonoBehaviour
{
    public System.Action<SkillUI> OnSelectItemEvent;

    protected int selectID;

    public void RefreshItems(Dictionary<int, SkillInfo> _skillDic)
    {
        SkillUI[] items = GetComponentsInChildren<SkillUI>(true);
        SkillUI select = null;
        int i = 0;
        foreach (SkillInfo info in _skillDic.Values)
        {
            if (i >= items.Length) break;
            items[i].FillInfo(info);
            items[i].OnSelectEvent = OnSelectItem;
            if (info.SkillLv > 0 && (select == null || info.SkillID == selectID)) select = items[i];
            i++;
        }
        if (select != null) OnSelectItem(select);
    }

    protected void OnSelectItem(SkillUI _ui)
    {
        if (_ui.CurSkillInfo.SkillLv <= 0) return;
        selectID = _ui.CurSkillInfo.SkillID;
        if (OnSelectItemEvent != null) OnSelectItemEvent(_ui);
    }
}
