/*
 * Fills a head-shot item used in two lists: the player's own entourage list through SetData, and
 * the hero expedition list through SetHeroExData. Both calls start from SetAllFalse, which hides
 * the state badges and resets the icon to normal colour, so one instance can be refilled in place.
 * SetData switches between an active view (level, experience fill, fight or link badge, upgrade
 * red dot) and an inactive view (soul count with a claim button, or a grey icon). SetHeroExData
 * shows level and stars, marks rented or lent heroes by owner, and only forwards clicks when the
 * item is normal. CreateNew instantiates the prefab and returns its component.
 */
using UnityEngine;
using System;

public class NewEntourageItem : MonoBehaviour {
    public GameObject canGetObj;
    public GameObject fightObj;
    public UISprite qualitybox;
    public UISpriteEx headIconSpr;
    public UISprite expSpr;
    public GameObject stoneObj;
    public UILabel stoneNumLab;
    public GameObject lvObj;
    public UILabel lvLab;
    public GameObject linkObj;
    public GameObject redTip;

    public GameObject myRentHeroObj; //租借过来的武将
    public GameObject rentHeroObj; //别人的武将
    public UISlider starSlider;

    public void SetData(EntourageInfo _info, Action<EntourageInfo> _callback)
    {
        SetAllFalse();
        headIconSpr.spriteName = _info.HeadIcon;

        if (_info != null)
        {
            // The UIInstanceCtrl on the claim object is created on demand. Its instanceID is 30
            // only for ConfigID 1 and 0 for every other ID, and only the 30 case is registered
            // with the manager.
            UIInstanceCtrl mCtrl = canGetObj.GetComponent<UIInstanceCtrl>();
            if (mCtrl == null)
            {
                mCtrl = canGetObj.AddComponent<UIInstanceCtrl>();
            }

            if (mCtrl != null)
            {
                if (_info.ConfigID == 1)
                {
                    mCtrl.instanceID = 30;
                }
                else
                {
                    mCtrl.instanceID = 0;
                }

                if (mCtrl.instanceID == 30)
                {
                    //将自己加到管理类中
                    mCtrl.AddToMng();
                }
            }
            else
            {
                UnityEngine.Debug.logger.Log("该物体上不含instanceCtrl!");
            }
        }

        if (_info.IsActive)
        {
            // The red dot appears if any one of skill upgrade, star upgrade or fetter level-up is
            // available.
            redTip.SetActive(_info.CanUpSkill || _info.CanUpStar || _info.FettersCanLvUp);
            // Example: 40 of 100 experience gives a fill of 0.4.
            expSpr.fillAmount = (float)_info.CurExp / (float)_info.NextLvExp;
            lvObj.SetActive(true);
            lvLab.text = "[b]" + _info.CurLevel;
            if (_info.IsUsing)
            {
                fightObj.SetActive(true);
            }
            else
            {
                bool flag = false;
                // The link badge shows when any SoulLinkDic entry has a linkID equal to this
                // config ID. It is checked only for entourages not currently fighting.
                foreach (var item in GameCenter.entourageMng.SoulLinkDic.Values)
                {
                    if (item.linkID == _info.ConfigID)
                    {
                        flag = true;
                    }
                }
                linkObj.SetActive(flag);
            }

            if (qualitybox != null)
            {
                qualitybox.color = _info.ItemColor;
            }
        }
        else
        {
            redTip.SetActive(false);
            expSpr.fillAmount = 0;
            stoneObj.SetActive(true);
            stoneNumLab.text = "[b]" + _info.CurSoulNum + "/" + _info.NeedSoulNum;

            // The claim handler is bound only in this case. Otherwise the object stays hidden by
            // SetAllFalse, so a handler bound by an earlier call cannot be clicked.
            if (_info.CurSoulNum >= _info.NeedSoulNum)
            {
                canGetObj.SetActive(true);

                UIEventListener.Get(canGetObj).onClick = ((x) => {
                    GameCenter.entourageMng.C2S_Entourage(_info.ConfigID, EntourageActionType.ASKACTIVE);

                    GameCenter.entourageMng.C2S_Entourage(_info.ConfigID, EntourageActionType.ASKSINGLEENTOURAGE);
                });
            }
            else
            {
                headIconSpr.IsGray = UISpriteEx.ColorGray.Gray;
            }
        }

        // Clicking the item itself passes the info to the caller so it can switch the detail view.
        UIEventListener.Get(gameObject).onClick = ((x) =>
        {
            //切换详细情况
            if (_callback != null)
            {
                _callback(_info);
            }
        });
    }

    public void SetHeroExData(HeroExpeditionSingle _data, bool _isNormal, Action<HeroExpeditionSingle> _callback)
    {
        SetAllFalse();
        expSpr.gameObject.SetActive(false);
        stoneNumLab.gameObject.SetActive(false);
        redTip.SetActive(false);
        lvObj.gameObject.SetActive(true);

        // A hero owned by someone else gets the rental badge. An own hero gets the lent badge only
        // when its ID matches MyRentHeroID.
        if (_data.ownerID != GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {
            if (rentHeroObj != null)
            {
                rentHeroObj.SetActive(true); 
            }
        }
        else if(_data.heroID == GameCenter.heroExpeditionMng.MyRentHeroID)
        {
            myRentHeroObj.SetActive(true);
        }
        
        EntourageRef cfg = ConfigMng.Instance.GetEntourageRef(_data.heroID);
        if (cfg != null)
        {
            headIconSpr.spriteName = cfg.headIcon;
            // The icon is greyed when the item is not normal. The click handler below then ignores
            // taps for the same reason.
            headIconSpr.IsGray = _isNormal ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.Gray;
        }

        if (lvLab != null)
        {
            lvLab.text = "[b]" + _data.heroLevel.ToString();
        }

        if (starSlider != null)
        {
            starSlider.gameObject.SetActive(true);
            // Stars are scaled to six, so 6 stars fills the slider.
            starSlider.value = (_data.starNum / 6f);
        }

        UIEventListener.Get(gameObject).onClick = ((x) =>
        {
            //切换详细情况
            if (_isNormal && _callback != null)
            {
                _callback(_data);
            }
        });
    }

    private void SetAllFalse()
    {
        // rentHeroObj, myRentHeroObj and starSlider are null-checked because only some prefab
        // setups assign them. The other fields are used without checks.
        if (rentHeroObj != null)
        {
            rentHeroObj.SetActive(false);
        }

        if (myRentHeroObj != null)
        {
            myRentHeroObj.SetActive(false);
        }

        canGetObj.SetActive(false);
        fightObj.SetActive(false);
        stoneObj.SetActive(false);
        lvObj.SetActive(false);
        linkObj.SetActive(false);
        headIconSpr.IsGray = UISpriteEx.ColorGray.normal;
        if (starSlider != null)
        {
            starSlider.gameObject.SetActive(false);
        }
    }


    public static NewEntourageItem CreateNew(Transform _parent)
    {
        GameObject shopObj = null;
        UnityEngine.Object resObj = exResources.GetResource(ResourceType.GUI, "Mercenary/Single_headShot");
        shopObj = Instantiate(resObj) as GameObject;
        shopObj.transform.parent = _parent;
        shopObj.SetActive(true);
        resObj = null;
        shopObj.transform.localPosition = Vector3.zero;
        shopObj.transform.localScale = Vector3.one;

        NewEntourageItem script = shopObj.GetComponent<NewEntourageItem>();

        if (script == null)
        {
            script = shopObj.AddComponent<NewEntourageItem>();
        }
        
        return script;
    }
}
