/*
 * Drives one gem slot: FillInfo stores new gem data, compares it with the previous data for the
 * same gem ID to choose an effect, then Refresh shows one of the Useable, Lvable or Disable
 * states. A rise from level 0 plays itemEffect, turns the toggle on and fires the slot's own click
 * handler. A rise from a nonzero level plays itemLvUpEffect. Clicks on the Disable overlay are
 * passed on to the slot's click handler.
 */
using UnityEngine;


public class GemUI : MonoBehaviour
{
	/// <summary>
	/// 宝石等级信息
	/// </summary>
	public UISprite gemIcon;
	//显示类型
	public UILabel   gemProp;
	public UILabel   propValue;
	public UILabel   gemName;
	public UILabel   gemexpLable;
	public UISprite  gemLvProgress;
	/// <summary>
	/// 提示信息，引导点击某个宝石
	/// </summary>
	public GameObject Disable;

	public GameObject Useable;

    public GameObject Lvable;

    public UILabel LvUnlock;

    public UIToggle tog;

    public GameObject itemLvUpEffect;

    public GameObject itemEffect;

    public UILabel gemLv;

	private GemInfo gemInfo;
	public GemInfo GetInfo
	{
		get{return gemInfo;}
	}
	// Use this for initialization
	void Start ()
	{
		UIEventListener.Get(Disable).onClick += OnClickDisable;
	}
	/// <summary>
	/// 加载数据，如果是第一次装备就特效
	/// </summary>
	public void FillInfo(GemInfo _info)
	{
		// The previous data is kept so effects fire only when the same gem changes; a first fill,
		// or a different ID, just refreshes.
		GemInfo _tempInfo = gemInfo;
		//装备第一次
		gemInfo = _info;
		
		if(_tempInfo != null && _tempInfo.ID == _info.ID)
		{
			// A rise from level 0, such as 0 to 1, counts as the unlock; a rise such as 2 to 3 is
			// handled in the next block instead.
			if(_tempInfo.LV == 0)
			{
				if(_tempInfo.LV < _info.LV)
				{
					if(itemEffect != null)
					{
						GameObject obj = (GameObject )GameObject.Instantiate(itemEffect);
						// The copy takes itemEffect's parent, position and scale so it appears
						// where the template sits.
						obj.transform.parent = itemEffect.transform.parent;
						obj.transform.position = itemEffect.transform.position;
						obj.transform.localScale = itemEffect.transform.localScale;
						obj.SetActive(true);
					}
					tog.value = true;
					UIEventListener.Get(this.gameObject).onClick(this.gameObject);
				}
			}
		}
		//如果升级
		if(_tempInfo != null)
		{
			if(_tempInfo.ID == _info.ID)
			{
				if( _tempInfo.LV != 0 )
				{
					if(_tempInfo.LV < _info.LV)
					{
						// The level-up copy reuses itemEffect's placement, so it is skipped unless
						// both are set.
						if(itemLvUpEffect != null && itemEffect != null)
						{
							GameObject obj = (GameObject )GameObject.Instantiate(itemLvUpEffect);
							obj.transform.parent = itemEffect.transform.parent;
							obj.transform.position = itemEffect.transform.position;
							obj.transform.localScale = itemEffect.transform.localScale;
							obj.SetActive(true);
						}
				    }	
				}
			}
		}
		
		Refresh();
	}
	/// <summary>
	/// 刷新
	/// </summary>
	void Refresh()
	{
		// All three state objects are hidden first so only the one chosen below stays visible.
		if(Useable != null)
		{
			Useable.gameObject.SetActive(false);
		}
		if(Disable != null)
		{
			Disable.gameObject.SetActive(false);
		}
		if(Lvable != null)
		{
			Lvable.gameObject.SetActive(false);
		}
		int MaidLv = GameCenter.curMainPlayer.Level;
		this.gemIcon.gameObject.SetActive(gemInfo.LV>0);
		if(gemInfo.LV > 0)
		{
			if(Useable != null)
			{
				Useable.gameObject.SetActive(true);
			}
			if(gemexpLable != null)
			{
				this.gemexpLable.text = "还差"+gemInfo.Exp+"/"+gemInfo.MaxExp+"经验升级";
			}
			if(gemLvProgress != null)
			{
				// For example, Exp 30 and MaxExp 120 fill the bar to 0.25.
				this.gemLvProgress.fillAmount = (float)gemInfo.Exp/(float)gemInfo.MaxExp;
			}
			if(gemIcon != null)
			{
				this.gemIcon.spriteName         = this.gemInfo.Icon;
			}
			if(gemName != null)
			{
			    this.gemName.text           = gemInfo.Name;
			}
			if(gemLv != null)
			{
	            this.gemLv.text = "LV:" + gemInfo.LV;
			}
			if(gemProp != null)
			{
				this.gemProp.text = ConfigMng.Instance.GetAttributeTypeRef(gemInfo.Property).stats;
			}
			if(propValue != null)
			{
				this.propValue.text = gemInfo.PropertyValue.ToString();
			}
		}
		else
		{
			// Among locked gems, only Order 1 shows its unlock level; the others show the Disable
			// overlay.
			if(gemInfo.Order == 1)
			{
				if(Lvable != null)
				{
					Lvable.gameObject.SetActive(true);
				}
				if(LvUnlock != null)
				{
					LvUnlock.text = gemInfo.OpenLv.ToString();
				}
			}
			else if (Disable != null)
			{
				Disable.gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Makes a click on the locked overlay act like a click on the slot itself.
	/// </summary>
	protected void OnClickDisable(GameObject obj)
	{
		UIEventListener.Get(this.gameObject).onClick(this.gameObject);
	}
}
