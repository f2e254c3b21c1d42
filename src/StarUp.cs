/*
 * Drives the equipment star-upgrade panel. It shows star progress, the material and silver cost,
 * and current versus next-star property values, then sends the upgrade request. While bound,
 * HandEvent attaches RefreshUpdate to backpack updates and RefreshStar to selection changes, then
 * redraws. The field info holds the equipment last shown: RefreshUpdate reloads it by instance id,
 * and RefreshStar compares its Star with the fresh record before overwriting it. A click goes
 * through JugeCostIsEnough, which sends C2S_UpStar directly or after a quick-buy.
 */
using UnityEngine;
using System.Collections.Generic;

public class StarUp : SubWnd
{
    public UIButton StarUpBut;//升级



    public UIProgressBar EquipmentStarPro;
    public PropUpUIContainer ProContainer;
    public GameObject StarNeedDes;     //升级所需的控件
    public UISprite EquipmentStarIcon;//物品icon   
    public UILabel EquipmentStar;//升级所需的名称
    public UILabel EquipmentStarNum;//升级所需的数量
    public UILabel needsGold;//银币

    public GameObject CanStar;     //可升阶的控件
    public GameObject CantStar;    //不可升阶的控件

    public GameObject StarEffect;
    /// <summary>
    /// At most one spawned upgrade effect is kept; RefreshStar destroys the old one before creating
    /// another.
    /// </summary>
    GameObject effect;
    EquipmentInfo info;

    void Start()
    {
        if (StarUpBut != null)
        {
            UIEventListener.Get(StarUpBut.gameObject).onClick = OnClickStarUp;      
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += RefreshUpdate;
            GameCenter.inventoryMng.OnSelectEquip += RefreshStar;

            RefreshStar(GameCenter.inventoryMng.CurSelectEquip);
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefreshUpdate;
            GameCenter.inventoryMng.OnSelectEquip -= RefreshStar;

        }        
    }


    //刷新装备信息
    public void RefreshUpdate()
    {
        if (info == null)
        {
            Debug.LogError("info=null");
            return;
        }
        RefreshStar(GameCenter.inventoryMng.GetEquipInfoByID(info.InstanceID));
    }

    /// <summary>
    /// 刷新装备突破信息
    /// </summary>
    /// <param name="curInfo"></param>
    /// 
    public void RefreshStar(EquipmentInfo curInfo)
    {
        if (curInfo == null)
        {
            Debug.LogError("curinfo=null");
            return;
        }

        int star = curInfo.Star;
        Color starColor = EquipmentInfo.GetStarColor(star);

        if (EquipmentStarPro != null)
        {
            // The bar shows star % 10 in tenths, except that a nonzero multiple of ten fills it:
            // star 13 gives 0.3, star 10 gives 1, star 0 gives 0.
            float value = star % 10 == 0 && star != 0 ? 1 : star % 10 * 1.0f / 10.0f;
            if (EquipmentStarPro != null)
            {
                EquipmentStarPro.value = value;
                EquipmentStarPro.foregroundWidget.color = starColor;

                // From star 10 up, the background takes the color of the tier ten stars lower, so
                // star 13 draws star-13 color over star-3 color.
                if (star >= 10)
                {
                    EquipmentStarPro.backgroundWidget.gameObject.SetActive(true);
                    EquipmentStarPro.backgroundWidget.color = EquipmentInfo.GetStarColor(star - 10);
                }
                else
                {
                    EquipmentStarPro.backgroundWidget.gameObject.SetActive(false);
                }
            }
        }

        //添加星级播放特效
        if ((info != null && info.InstanceID == curInfo.InstanceID) && StarEffect != null && info.Star < curInfo.Star)
        {
            if (effect != null)
            {
                GameObject.Destroy(effect);
            }

            effect = GameObject.Instantiate(StarEffect) as GameObject;
            if (effect != null)
            {
                // The copy takes the template's parent, position and scale so it appears exactly
                // where the template sits.
                effect.transform.parent = StarEffect.transform.parent;;
                effect.transform.position = StarEffect.transform.position;
                effect.transform.localScale = StarEffect.transform.localScale;
                effect.SetActive(true);

                StarColor sc = effect.GetComponent<StarColor>();
                if (sc != null)
                {
                    sc.FillColor(starColor);
                }
                else
                {
                    Debug.LogError("effect不包含starColor的组件");
                }
            }
        }

        info = curInfo;

        //通过判断颜色可以判断是否可以升阶
        if (curInfo.Quality < 3)
        {
            if (CanStar != null)
            {
                CanStar.SetActive(false);
                CantStar.SetActive(true);
            }
            return;
        }
        else
        {
            if (CanStar != null)
            {
                CanStar.SetActive(true);
                CantStar.SetActive(false);
            }
        }

        // Below the maximum star (parameter 128), the material and silver cost is shown; at or
        // above it, the cost block is hidden.
        if (curInfo.Star < ConfigMng.Instance.GetParaRef(128).val)//不等于最高星级时
        {
            if (StarNeedDes != null)
            {
                StarNeedDes.SetActive(true);
            }

            if (EquipmentStarIcon != null)
            {
                EquipmentRef curEquit = ConfigMng.Instance.GetEquipmentRef(curInfo.StarUpNeedItem);
                if (curEquit != null && EquipmentStarIcon != null)
                {
                    EquipmentStarIcon.spriteName = curEquit.item_res;
                }
            }
            if (EquipmentStar != null)
            {
                int number = curInfo.StarUpNeedItem;
                int needNum = curInfo.StarUpNeedNumb;
                // With enough material, the text is "[00FF00]held/need", all green. When short, it
                // is "[FF0000]held[-]/need", so only the held count is red, for example
                // "[FF0000]2[-]/5".
                string color = GameCenter.inventoryMng.GetNumberByType(number) >= needNum ? "[00FF00]" : "[FF0000]";
                string splitChar = GameCenter.inventoryMng.GetNumberByType(number) >= needNum ? "/" : "[-]/";
                EquipmentRef curEquit = ConfigMng.Instance.GetEquipmentRef(number);

                if (curEquit != null)
                {
                    System.Text.StringBuilder multText = new System.Text.StringBuilder(ConfigMng.Instance.GetEquipmentRef(number).name);
                    if(EquipmentStar != null)
                    EquipmentStar.text = multText.ToString();
                    
                }
                else
                {
                    if(EquipmentStar != null)
                        EquipmentStar.text = string.Empty;
                }

                if (EquipmentStarNum != null)
                {
                    EquipmentStarNum.text = color + GameCenter.inventoryMng.GetNumberByType(number) + splitChar + needNum;
                }
            }
            if (needsGold != null)
            {
                needsGold.text = curInfo.StarUpCost.ToString();
            }
        }
        else
        {
            if (StarNeedDes != null)
            {
                StarNeedDes.SetActive(false);
            }
        }

        RefreshProperty(curInfo);
    }

    /// <summary>
    /// 加载装备属性
    /// </summary>
    /// 
    public void RefreshProperty(EquipmentInfo curInfo)
    {

        // The first row is the base attribute, AttributePairList[0], which must exist: its value
        // times (1 + star rate + improve bonus), rounded up. With 100, current rate 0.5, next 0.75
        // and bonus 0.25, it shows 175 then 200.
        List<ProperSinger> propertyList = new List<ProperSinger>();

        float starRateCur = 0;
        float starRateNext = 0;
        float improveAddattr = 0;
        if (curInfo == null)
        {
            Debug.LogError("curInfo=null");
            return;
        }

        ParaConfigRef curPara = ConfigMng.Instance.GetParaRef(128);

        float maxStar = 0;     
        maxStar = curPara != null ? curPara.val : 0;

        if (curInfo.Star < maxStar)
        {
            starRateCur = ConfigMng.Instance.GetStarLevelRef(curInfo.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star).propRate : 0;
            starRateNext = ConfigMng.Instance.GetStarLevelRef(curInfo.Star+1) != null ?  ConfigMng.Instance.GetStarLevelRef(curInfo.Star + 1).propRate : 0;
        }
        else
        {
            starRateCur = ConfigMng.Instance.GetStarLevelRef(curInfo.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star).propRate : 0;
            // At the maximum star there is no next level, so a next value of -1 is passed for each
            // row.
            starRateNext = 0;
        }

        // The improve bonus comes from the equipment's level LV and is 0 when that level has no
        // config.
        improveAddattr = ConfigMng.Instance.GetImproveRef(curInfo.LV) != null ? ConfigMng.Instance.GetImproveRef(curInfo.LV).addAttr : 0;
        
        if (curInfo.Star < maxStar)
        {
            ProperSinger propBias = new ProperSinger(curInfo.AttributePairList[0].tag,  Mathf.CeilToInt(curInfo.AttributePairList[0].value * (1 + starRateCur + improveAddattr)),Mathf.CeilToInt(curInfo.AttributePairList[0].value * (1 + starRateNext + improveAddattr)));
            propertyList.Add(propBias);
        }
        else
        {
            ProperSinger propBias = new ProperSinger(curInfo.AttributePairList[0].tag, Mathf.CeilToInt(curInfo.AttributePairList[0].value * (1 + starRateCur + improveAddattr)), -1);
            propertyList.Add(propBias);
        }

        // The random property rows follow in slot order, One to Four; slots with id 0 or no config
        // add nothing.
        EqupmentAttriFigure(curInfo, curInfo.EquOne, propertyList, starRateCur, starRateNext);
        EqupmentAttriFigure(curInfo, curInfo.EquTwo, propertyList, starRateCur, starRateNext);
        EqupmentAttriFigure(curInfo, curInfo.EquThree, propertyList, starRateCur, starRateNext);
        EqupmentAttriFigure(curInfo, curInfo.EquFour, propertyList, starRateCur, starRateNext);

        if (ProContainer != null)
        {
            ProContainer.AddProperty(propertyList, (int)curInfo.Slot);
        }
    }

    /// <summary>
    /// Looks up the id passed as _star with GetRandPropRef and appends ceil(value × (1 + rate)) for
    /// the current and next star; unlike the base row, no improve bonus is added. A value of 40
    /// with rates 0.5 and 0.75 gives 60 and 70.
    /// </summary>
    protected void EqupmentAttriFigure(EquipmentInfo _curInfo, int _star, List<ProperSinger> _proList, float _curRate, float _nextRate)
    {
        if (_curInfo == null)
        {
            Debug.LogError("_curInfo = null");
            return;
        }

        RandPropRef cur = null;

        if (_star > 0)
        {
            cur = ConfigMng.Instance.GetRandPropRef(_star);
        }

        if (cur == null)
        {
            return;
        }

        ParaConfigRef curPara = ConfigMng.Instance.GetParaRef(128);
        float maxStar = 0;
        maxStar = curPara != null ? curPara.val : 0;

        if (_star != 0)
        {
            int proType = cur.propType;
            int value = cur.propVal;

            if (_curInfo.Star < maxStar)
            {
                ProperSinger property = new ProperSinger((ActorPropertyTag)proType, Mathf.CeilToInt(value * _curRate + value), Mathf.CeilToInt(value * _nextRate + value));
                _proList.Add(property);
            }
            else
            {
                ProperSinger property = new ProperSinger((ActorPropertyTag)proType, Mathf.CeilToInt(value * _curRate + value), -1);
                _proList.Add(property);
            }

        }
    }

    #region 消息响应

    void OnClickStarUp(GameObject obj)
    {
        JugeCostIsEnough();
    }
    #endregion

    #region 判断金钱是否足够
    /// <summary>
    /// Returns false without sending anything when no equipment has been shown. When the held
    /// material falls short of StarUpNeedNumb, it opens quick-buy for the difference and returns
    /// false; otherwise it sends C2S_UpStar at once and returns true.
    /// </summary>
    protected bool JugeCostIsEnough()
    {
        bool res = true;
        if (info == null) return false;
        int id = info.StarUpNeedItem;
        int NeedNum = info.StarUpNeedNumb;
        //玩家物品
        int weight = GameCenter.inventoryMng.GetNumberByType(id);
        if (NeedNum > weight)
        {
            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(id, (NeedNum - weight), EquipmentBelongTo.PREVIEW), () =>
            {
                // The lambda reads the info field when it runs, so the request uses whatever
                // equipment info holds at that moment.
                GameCenter.inventoryMng.C2S_UpStar(info.InstanceID);
            });
            res = false;
        }
        else
        {
            GameCenter.inventoryMng.C2S_UpStar(info.InstanceID);
        }
        return res;
    }
    #endregion
}
