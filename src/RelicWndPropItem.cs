/*
 * Builds one relic summary row from an attribute tag and a total value, using the
 * Relic/Ancient_Att prefab and filling its name and value labels.
 */
using UnityEngine;

public class RelicWndPropItem : MonoBehaviour 
{
	public UILabel alltypeName;
	public UILabel alltypeValue;
	
	public void SetDataAllProp(ActorPropertyTag _tag, int _typeOne)
	{
		// Labels are cleared first, so when the attribute name lookup fails the row is left blank
		// rather than showing older text.
		if (alltypeName != null)
		{
			alltypeName.text = string.Empty;
		}
		
		if (alltypeValue != null)
		{
			alltypeValue.text = string.Empty;
		}
		
		if (ConfigMng.Instance.GetAttributeTypeName(_tag) == null)
		{
			Debug.LogError("人物属性表有问题，找李明");
			return;
		}
		if (alltypeName != null)
		{
			alltypeName.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_tag);
		}
		
		if (alltypeValue != null)
		{
			alltypeValue.text = "[b]" + _typeOne.ToString();
		}
	}
	
	/// <summary>
	/// Parents the new object, resets its local position and scale, and adds the component if the
	/// prefab lacks it, before filling it.
	/// </summary>
	public static RelicWndPropItem CreateRelicMainProp(ActorPropertyTag _tag, int _typeOne, Transform _parent)
	{
		GameObject _go = null;
		Object _obj = exResources.GetResource(ResourceType.GUI, "Relic/Ancient_Att");
		_go = Instantiate(_obj) as GameObject;
		_obj = null;

		_go.transform.parent = _parent;
		
		_go.SetActive(true);
		
		_go.transform.localPosition = Vector3.zero;
		
		_go.transform.localScale = Vector3.one;
		
		RelicWndPropItem _script = _go.GetComponent<RelicWndPropItem>();
		
		if (_script == null)
		{
			_script = _go.AddComponent<RelicWndPropItem>();
		}
		
		_script.SetDataAllProp(_tag, _typeOne);
		
		return _script;
	}
}
