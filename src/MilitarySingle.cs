/*
 * One row in the rank list, showing a rank's name and picture label and reporting its rank data
 * through a callback. CreateNew builds a row under a parent from the GUI prefab; SetData fills it
 * and rebinds its click.
 */
using System;
using UnityEngine;

public class MilitarySingle : MonoBehaviour {

	public UILabel			nameLab;
	public UILabel			iconLab;
	public GameObject		icon;
	public UIToggle			tog;
	
	/// <summary>
	/// For the player's own, uncapped level the callback fires right away and the toggle is set, so
	/// filling the list also selects that rank; the click handler replaces any earlier one.
	/// </summary>
	public void SetData(int _lv, Action<MilitaryLevelRef> _callback) {
		MilitaryLevelRef refData = ConfigMng.Instance.GetMilitary(GameCenter.mainPlayerMng.MainPlayerInfo.Camp, _lv);
		nameLab.text = "[b]" + refData.rankname;
		iconLab.text = refData.pic;
		if (_lv == GameCenter.mainPlayerMng.MainPlayerInfo.MilitaryLv) {
			icon.SetActive(true);
			if(_callback != null) {
				_callback(refData);
			}
			if(tog != null) {
				tog.value = true;
			}
		}
		UIEventListener.Get(gameObject).onClick = delegate (GameObject x) {
			if(_callback != null) {
				_callback(refData);
			}
		};
	}
	
	public static MilitarySingle CreateNew(Transform _parent) {
		GameObject singleMilitary = null;
		UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Force/Single_Rankbar");
		singleMilitary = (GameObject.Instantiate(prefab) as GameObject);
		prefab = null;
		singleMilitary.transform.parent = _parent;
		singleMilitary.SetActive(true);
		singleMilitary.transform.localPosition = Vector3.zero;
		singleMilitary.transform.localScale = Vector3.one;
		
		MilitarySingle single = singleMilitary.GetComponent<MilitarySingle>();
		// Adds the component when the prefab lacks it, so callers always get a row.
		if (single == null) {
			single = singleMilitary.AddComponent<MilitarySingle>();
		}
		return single;
	}
}
