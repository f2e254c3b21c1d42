/*
 * Shows one skill slot from the SkillInfo given to FillInfo. A learned skill (level above zero)
 * shows its current rune's icon and name, a level/limit label and bar, the auto-use state and a
 * red point. An unlearned skill shows its name and unlock level, and its collider is disabled.
 * FillInfo keeps the previous info in oldSkillinfo, so a refresh can detect a level-up and spawn a
 * copy of the effect template. Clicks raise OnSelectEvent, and the auto-use toggle writes its
 * value back to skillMng.
 */
using UnityEngine;

public class SkillUI : MonoBehaviour
{

    public UISprite itemIcon;
    public UILabel itemName;

    public UILabel itemLv;
    public UISlider itemLvSlider;

    public UILabel unlockLv;
    public UILabel unlock;

    //等级Obj
    public GameObject unlockobj;

    //未解锁时的Obj
    public GameObject lockobj;

    //提示Icon
    public GameObject redPoint;

    public GameObject effect;

    public UIToggle autoUse;

    protected SkillInfo skillinfo;

    /// <summary>
    /// Info from the previous FillInfo; it is null on the first fill, so no level-up effect plays
    /// then.
    /// </summary>
    protected SkillInfo oldSkillinfo;

    //选择事件处理 （弹出详细信息）
    public System.Action<SkillUI> OnSelectEvent;

    public SkillInfo CurSkillInfo
    {
        get { return skillinfo; }
    }

    /// <summary>
    /// 获取装备信息
    /// </summary>
    /// <param name="_obj"></param>
    /// <returns></returns>
    public static SkillInfo GetEqInfo(GameObject _obj)
    {
        SkillUI itemUI = _obj.GetComponent<SkillUI>();
        if (itemUI == null)
        {
            Debug.LogError("请在控件对象上加上<SkillUI>组件!!");
            return null;
        }
        return itemUI.CurSkillInfo;
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick -= OnSelectThis;
        UIEventListener.Get(this.gameObject).onClick += OnSelectThis;

        if (autoUse != null)
        {
            UIEventListener.Get(autoUse.gameObject).onClick -= OnAutoUseChange;
            UIEventListener.Get(autoUse.gameObject).onClick += OnAutoUseChange;

        }
    }

    /// <summary>
    /// 点击该对象
    /// </summary>
    /// <param name="obj"></param>
    private void OnSelectThis(GameObject obj)
    {
       
        if (OnSelectEvent != null)
        {
            OnSelectEvent(this);
        }
    }

    private void OnAutoUseChange(GameObject obj)
    {
        // Requires FillInfo to have run first, since skillinfo is read without a null check.
        GameCenter.skillMng.ChangeAutoUse(skillinfo.SkillID, autoUse.value);
    }

    /// <summary>
    /// 创建装备UI
    /// </summary>
    /// <param name="info">装备信息</param>
    public void FillInfo(SkillInfo _info)
    {
        this.skillinfo = _info;
        RefreshSkill();
        // This is stored only after RefreshSkill so the refresh compares against the previous
        // fill. If the same SkillInfo object is passed in again, both sides are equal and no
        // level-up is detected.
        oldSkillinfo = skillinfo;
    }
   
    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshSkill()
    {
        if (skillinfo.SkillLv > 0)
        {
            unlockobj.SetActive(true);
            lockobj.SetActive(false);

            itemIcon.spriteName = ConfigMng.Instance.GetSkillRuneRef(skillinfo.SkillCurRune).runeIcon;

            itemName.text = "[b]" + ConfigMng.Instance.GetSkillRuneRef(skillinfo.SkillCurRune).name;

            itemLv.text = skillinfo.SkillLv + "/" + skillinfo.SkillLevelLimit;

            // Bar fraction of the level cap, e.g. level 3 of 10 gives 0.3.
            itemLvSlider.value = (float)skillinfo.SkillLv / (float)skillinfo.SkillLevelLimit;

            if (GetComponent<BoxCollider>() != null)
            {
                GetComponent<BoxCollider>().enabled = true;
            }

            // The effect plays only when the level has strictly risen since the last fill.
            if (oldSkillinfo != null && oldSkillinfo.SkillLv < skillinfo.SkillLv)
            {

                GameObject eff = GameObject.Instantiate(effect) as GameObject;
                eff.transform.parent = effect.transform.parent;
                eff.transform.position = effect.transform.position;
                eff.transform.localScale = effect.transform.localScale;
                eff.SetActive(true);
            }

            if (autoUse != null)
            {
                autoUse.value = GameCenter.skillMng.GetAbilityIsAuto(skillinfo.SkillID);
            }

            if (redPoint != null)
            {
                // Shown when the skill can be learned or its rune can be cleared.
                redPoint.SetActive(skillinfo.CanLearn || skillinfo.CanClearRune);
            }
           
        }
        else
        {

            unlockobj.SetActive(false);
            lockobj.SetActive(true);

            itemName.text = "[b]" + skillinfo.SkillName;
            unlock.text = skillinfo.UnlockLv + "级解锁";

            if (GetComponent<BoxCollider>() != null)
            {
                // With the collider off, NGUI sends no clicks to a locked slot, so OnSelectEvent
                // cannot fire for it.
                GetComponent<BoxCollider>().enabled = false;
            }
        }
       
    }

}
