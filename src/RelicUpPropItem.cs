/*
 * Fills one relic attribute row from a RelicInfo and an index into its PropList. An opened relic
 * shows the current value and, below max level, an arrow and the next level's value; an unopened
 * relic shows only the base value. Each static factory instantiates the same GUI prefab under a
 * parent, resets its local position and scale, makes sure the component is present, and then calls
 * one of the two fill methods. Every label and the arrow are null-checked.
 */
using UnityEngine;

public class RelicUpPropItem : MonoBehaviour 
{
	public UILabel typeName;
	public UILabel typeValue;
	public UILabel groupValue;
	public GameObject arrowObj;

	/// <summary>
	/// i must be a valid index into _info.PropList; it is not range-checked.
	/// </summary>
	public void SetDataOpen(RelicInfo _info, int i)
	{
		if (_info.ServerLv < _info.MaxLev)
		{
			if (arrowObj != null)
			{
				arrowObj.SetActive(true);
			}
			
			if (groupValue != null)
			{
				groupValue.gameObject.SetActive(true);
			}
			
			// The current value grows linearly from level 1. For example, baseValue 10, growsValue
			// 5 and ServerLv 3 give 10 + 5*2 = 20, and the next level shows 25.
			int _typeTwo = _info.PropList[i].baseValue + _info.PropList[i].growsValue * (_info.ServerLv - 1);
			int _typeThree = _typeTwo + _info.PropList[i].growsValue;
			
			if (typeName != null)
			{
				typeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_info.PropList[i].tag);
			}
			
			if (typeValue != null)
			{
				typeValue.text = "[b]" + _typeTwo.ToString();
				// Sits at x 85 to leave room for the arrow and next value; the max-level branch
				// below uses x 130 when those are hidden.
				typeValue.transform.localPosition = new Vector3(85, 0f, 0f);
			}
			
			if (groupValue != null)
			{
				groupValue.text = "[b]" + _typeThree.ToString();
			}
		}
		else
		{
			if (arrowObj != null)
			{
				arrowObj.SetActive(false);
			}
			
			if (groupValue != null)
			{
				groupValue.gameObject.SetActive(false);
			}
			
			// At or above MaxLev only the current value is shown, using the same formula as below
			// max.
			int _typeTwo = _info.PropList[i].baseValue + _info.PropList[i].growsValue * (_info.ServerLv - 1);
			
			if (typeName != null)
			{
				typeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_info.PropList[i].tag);
			}
			
			if (typeValue != null)
			{
				typeValue.text = "[b]" + _typeTwo.ToString();
				typeValue.transform.localPosition = new Vector3(130, 0f, 0f);
			}
		}
	}
	
	/// <summary>
	/// Only the base value is shown, with no growth added, and typeValue keeps whatever position
	/// the prefab or an earlier call gave it.
	/// </summary>
	public void SetDataUnOpen(RelicInfo _info, int i)
	{
		if (arrowObj != null)
		{
			arrowObj.SetActive(false);
		}
		
		if (groupValue != null)
		{
			groupValue.gameObject.SetActive(false);
		}
		
		int _typeTwo = _info.PropList[i].baseValue;
		
		if (typeName != null)
		{
			typeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_info.PropList[i].tag);
		}
		
		if (typeValue != null)
		{
			typeValue.text = "[b]" + _typeTwo.ToString();
		}
	}
	
	/// <summary>
	/// Both factories load Relic/Relic_OpenProp and differ only in the fill method they call.
	/// </summary>
	public static RelicUpPropItem CreateRelicProp(RelicInfo info, Transform _parent, int i)
	{
		GameObject _go = null;
		Object _obj = exResources.GetResource(ResourceType.GUI, "Relic/Relic_OpenProp");
		_go = Instantiate(_obj) as GameObject;
		_obj = null;

		_go.transform.parent = _parent;
		
		_go.SetActive(true);
		
		_go.transform.localPosition = Vector3.zero;
		
		_go.transform.localScale = Vector3.one;
		
		RelicUpPropItem _script = _go.GetComponent<RelicUpPropItem>();
		
		// Adds the component if the prefab lacks it, so the returned script is never null once
		// instantiation succeeds.
		if (_script == null)
		{
			_script = _go.AddComponent<RelicUpPropItem>();
		}
		
		_script.SetDataOpen(info, i);
		
		return _script;
	}
	
	public static RelicUpPropItem CreateRelicUnProp(RelicInfo info, Transform _parent, int i)
	{
		GameObject _go = null;
		Object _obj = exResources.GetResource(ResourceType.GUI, "Relic/Relic_OpenProp");
		_go = Instantiate(_obj) as GameObject;
		_obj = null;

		_go.transform.parent = _parent;
		
		_go.SetActive(true);
		
		_go.transform.localPosition = Vector3.zero;
		
		_go.transform.localScale = Vector3.one;
		
		RelicUpPropItem _script = _go.GetComponent<RelicUpPropItem>();
		
		if (_script == null)
		{
			_script = _go.AddComponent<RelicUpPropItem>();
		}
		
		_script.SetDataUnOpen(info, i);
		
		return _script;
	}
}
