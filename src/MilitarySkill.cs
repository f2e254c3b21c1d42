/*
 * One rank skill slot, showing a skill's icon, name and level and marking the slot chosen when its
 * id matches the camp manager's choice. Clicks report the skill's config through the given
 * callback.
 */
using UnityEngine;
using st.net.NetBase;
using System;

public class MilitarySkill : MonoBehaviour {
	public UILabel			nameLab;
	public UILabel			levLab;
	public UISprite			skillIcon;
	public GameObject 		selectObj;

	public void SetData(int _skillID, int _skillLv, Action< SkillMainConfigRef > _callback) {
		SkillMainConfigRef mainSkill = ConfigMng.Instance.GetSkillMainConfigRef(_skillID);
		skillIcon.spriteName = mainSkill.skillIcon;
		levLab.text = "[b]LV." + _skillLv;
		nameLab.text = "[b]" + mainSkill.skillName;
		selectObj.SetActive(GameCenter.campMng.curChooseId == _skillID);
		// Assigning onClick replaces the previous handler, so redraws never stack callbacks.
		UIEventListener.Get(gameObject).onClick = delegate (GameObject x) { if (_callback != null) { _callback(mainSkill); }; };
	}

	/// <summary>
	/// Rebinds only the click to the next skill's config; the slot's icon and labels are left
	/// unchanged.
	/// </summary>
	public void SetNextData(int _nextSkillId, Action< SkillMainConfigRef > _callback) {
		SkillMainConfigRef nextMainSkill = ConfigMng.Instance.GetSkillMainConfigRef(_nextSkillId);
		UIEventListener.Get(gameObject).onClick = delegate (GameObject x) { if (_callback != null) { _callback(nextMainSkill); }; };
	}
}
