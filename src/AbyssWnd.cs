/*
 * Shows the zone screen: the player panel, one row per zone, and the chosen zone's difficulty bars
 * and class-fitting drops. HandEvent subscribes to the zone manager's events and then fires its
 * information event, which runs AbyssShow to fill the panel and build the rows. Clicking a row
 * raises the event that calls StarAndItemsWnd. The walk and teleport buttons pass control to the
 * manager, and the manager can close this window or ask it to refresh stamina.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;

public class AbyssWnd : GUIBase {

    public UISprite iconPlayer;//头像
    public UILabel namePlayer;//角色名
    public UILabel jobPlayer;   //角色职业
    public UILabel levelPlayer;//角色等级
    public UILabel topLevelPalyer;//角色最高记录等级

    protected StringBuilder tirdsb = new StringBuilder(128);                    // 疲劳值stringbuilder
    public UILabel tirdValue;                                                   // 活力
    public UISlider tirdPlayer;                                                 // 疲劳值比例

    public UISprite star;    //难度度
    public UISprite starBack;// 难度内难度

    /// <summary>
    /// Drop slots are keyed by their position 0..n-1 in the filtered drop list. Slots are created
    /// once and reused, never removed, so the dictionary only grows to the largest drop count seen.
    /// </summary>
    private Dictionary<int, ItemUI> bossDropItems = new Dictionary<int, ItemUI>();//boss掉落

    private List<int> equipmentList = new List<int>();//保持物品逻辑，类型正确

    public GameObject parentUI;//深渊条目生成的父物体

    public GameObject desBtn;
    public GameObject desOk;
    public GameObject des;
    public UIGrid container;

    public UISpriteEx flyToBtn;
    public GameObject walkToBtn;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        if (desBtn != null)
        {
            UIEventListener.Get(desBtn).onClick = SetDesTrue;
        }
        if (desOk != null)
        {
            UIEventListener.Get(desOk).onClick = SetDesFalse;
        }

        if (walkToBtn != null)
        {
            UIEventListener.Get(walkToBtn).onClick = WalkThing;
        }

        if (flyToBtn != null)
        {
            // The teleport click is bound to the parent of flyToBtn, so the whole parent object
            // takes the click, while flyToBtn itself carries the gray or normal look.
            UIEventListener.Get(flyToBtn.transform.parent.gameObject).onClick = FlyThing;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        
        if (_bind)
        {
            GameCenter.abyssMng.AbyssInformationShow += AbyssShow;
            GameCenter.abyssMng.AbyssStarAndItems += StarAndItemsWnd;
            GameCenter.abyssMng.CloseAbyssMainUI += CloseMainUI;
            GameCenter.abyssMng.RefreshVirlues += RefreshTirdValueAndLEvel;
        }
        else
        {
            GameCenter.abyssMng.AbyssInformationShow -= AbyssShow;
            GameCenter.abyssMng.AbyssStarAndItems -= StarAndItemsWnd;
            GameCenter.abyssMng.CloseAbyssMainUI -= CloseMainUI;
            GameCenter.abyssMng.RefreshVirlues -= RefreshTirdValueAndLEvel;
        }

        // This runs after both bind and unbind. When any handler is subscribed, player data is
        // fetched first and then the event is fired, so binding fills the window at once through
        // AbyssShow.
        if (GameCenter.abyssMng.AbyssInformationShow != null)
        {
            GameCenter.abyssMng.GetPlayerInfo();
            GameCenter.abyssMng.AbyssInformationShow();
        }
    }

    /// <summary>
    /// Clears the pending next-window type whenever this window is disabled.
    /// </summary>
    void OnDisable()
    {
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    void CloseMainUI()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.ABYSS);
    }

    void WalkThing(GameObject go)
    {
        GameCenter.abyssMng.WalkThing();
    }

    void FlyThing(GameObject go)
    {
        GameCenter.abyssMng.C2S_FlyThing();
    }

    void SetDesTrue(GameObject go)
    {
        des.SetActive(true);
    }

    void SetDesFalse(GameObject go)
    {
        des.SetActive(false);
    }

    public void RefreshTirdValueAndLEvel()
    {
        MainPlayerInfo mainPlayerInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (mainPlayerInfo == null)
        {
            Debug.LogError("主角管理数据为空，找李明");
            return;
        }
        // Reuses the builder by clearing it and writing current/max. For example, 30 and 100 give
        // "30/100" and a slider value of 0.3.
        tirdsb.Remove(0, tirdsb.Length);
        tirdsb.Append(mainPlayerInfo.TirdValue.ToString());
        tirdsb.Append("/");
        tirdsb.Append(mainPlayerInfo.MaxTirdValue.ToString());
        tirdValue.text = tirdsb.ToString();
        // Float division, so a MaxTirdValue of zero gives Infinity or NaN instead of throwing.
        tirdPlayer.value = (float)mainPlayerInfo.TirdValue / (float)mainPlayerInfo.MaxTirdValue;
        mainPlayerInfo = null;
    }

    void AbyssShow()
    {
        MainPlayerInfo info = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (info == null)
        {
            Debug.LogError("主角管理数据为空，找李明");
            return;
        }
        PlayerConfig playerInfoWithCareer = ConfigMng.Instance.GetPlayerConfig(GameCenter.mainPlayerMng.MainPlayerInfo.Prof);
        if (playerInfoWithCareer != null)
        {
            iconPlayer.spriteName = playerInfoWithCareer.res_head_Icon;
            namePlayer.text = info.Name;//角色名
            jobPlayer.text = playerInfoWithCareer.name;   //角色职业
            levelPlayer.text = info.Level.ToString();//角色等级
            topLevelPalyer.text = info.PeakLv.ToString();//角色最高记录等级
            tirdValue.text = GameCenter.abyssMng.tirdstring.ToString();
            tirdPlayer.value = (float)info.TirdValue / (float)info.MaxTirdValue;
            // Teleport looks usable only above VIP level 2: level 3 shows NORMAL, and level 2 or
            // below shows GRAY.
            flyToBtn.IsGray = info.CurVipLevel > 2 ? UISpriteEx.ColorGray.NORMAL : UISpriteEx.ColorGray.GRAY;
            InitEveryAbyss();
        }
        else
        {
            Debug.LogError("角色配置表有问题，找相应策划");
        }
        info = null;
    }

    /// <summary>
    /// Instantiates one row prefab per TotalAbyss entry, in list order, and fills each row through
    /// AbyssEvery.Show.
    /// </summary>
    void InitEveryAbyss()
    {
        int temCount = GameCenter.abyssMng.TotalAbyss.Count;
        for (int i=0;i<temCount;i++)
        {
            AbyssConfigRef _info = GameCenter.abyssMng.TotalAbyss[i];
            GameObject newItem = null;
            UnityEngine.Object childItem = exResources.GetResource(ResourceType.GUI, "Abyss/Single_abyss"); 
            newItem = UnityEngine.Object.Instantiate(childItem) as GameObject;
            newItem.transform.parent = parentUI.transform;
            newItem.SetActive(true);
            // Position and scale are reset after parenting because setting transform.parent keeps
            // the world transform.
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.localScale = Vector3.one;
            newItem.GetComponent<AbyssEvery>().Show(_info, i);
            childItem = null;
            if (i == 0)
            {
                // SendMessage calls OnClick on each component of the first row that defines it,
                // passing that row's check button. With an empty TotalAbyss no row is built and
                // nothing is sent.
                newItem.SendMessage("OnClick", newItem.GetComponent<AbyssEvery>().checkeBtn);
            }
        }
    }

    /// <summary>
    /// Draws the chosen zone. Both difficulty bars are sized to explv*70 by 66 (explv 3 gives 210
    /// by 66) and set to y 0. The drop slots are then hidden and refilled with the zone's drops for
    /// this class.
    /// </summary>
    public void StarAndItemsWnd(AbyssConfigRef _info)
    {
        //难度背景
        star.GetComponent<UIWidget>().SetRect(0, 0, _info.explv*70, 66);
        star.transform.localPosition = new Vector3(star.transform.localPosition.x, 0, star.transform.localPosition.z);
        //当前星级
        starBack.GetComponent<UIWidget>().SetRect(0, 0, _info.explv * 70, 66);
        // starBack takes its x and z from star, not from its own position.
        starBack.transform.localPosition = new Vector3(star.transform.localPosition.x, 0, star.transform.localPosition.z);

        equipmentList.Clear();
        // Hiding every slot first keeps slots left over from a zone with more drops out of view.
        HideItems();
        //当前深渊的东西
        for (int i = 0; i < _info.droplistShow.Count; i++)
        {
            EquipmentRef temRef = ConfigMng.Instance.GetEquipmentRef(_info.droplistShow[i]);
            if (temRef != null)
            {
                int temPro = temRef.req_prof;
                // A drop is kept when its required class matches the player's Prof or is 0, which
                // this filter treats as open to all. Ids with no EquipmentRef are skipped.
                if (temPro == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temPro == 0)
                {
                    equipmentList.Add(_info.droplistShow[i]);
                }
            }
        }
        for (int i = 0; i < equipmentList.Count; i++)
        {
            EquipmentInfo info = new EquipmentInfo(equipmentList[i], EquipmentBelongTo.PREVIEW);
            // Slot i is created on first use and only refilled and reshown afterwards, so the keys
            // stay contiguous from 0.
            if (!bossDropItems.ContainsKey(i))
            {
                ItemUI itemUI = ItemUI.CreatNew(container.transform, Vector3.zero, Vector3.one, true);
                itemUI.FillInfo(info);
                bossDropItems.Add(i, itemUI);
            }
            else
            {
                bossDropItems[i].FillInfo(info);
                bossDropItems[i].gameObject.SetActive(true);
            }
            if (container != null)
            {
                container.Reposition();
            }
        }
    }

    void HideItems()
    {
        // Looks up keys 0..Count-1, which matches the contiguous keys that StarAndItemsWnd adds.
        for (int i = 0; i < bossDropItems.Count; i++)
        {
            if (bossDropItems[i] != null)
            {
                bossDropItems[i].gameObject.SetActive(false);
            }
        }
    }
}
