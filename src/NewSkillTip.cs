/*
 * The main screen's new-skill popup: the learned skill's name; close hides it.
 */
using UnityEngine;

public class NewSkillTip : MonoBehaviour
{
    public UILabel skillName;
    public GameObject closeBtn;

    void Awake()
    {
        if (closeBtn != null) UIEventListener.Get(closeBtn).onClick = delegate(GameObject _obj) { gameObject.SetActive(false); };
    }

    public void FillSkillInfo(SkillInfo _info)
    {
        if (skillName != null) skillName.text = _info.SkillName;
    }
}
