/*
 * A sub-window that lists the outfit sets configured for the main player's profession, with one
 * SuitItem per set. For the clicked set it shows the costume, mount and pet, whether each is
 * owned, the set's score and its stats. Enabling the window requests suit data, and opening it
 * subscribes RefreshItem, builds the list from config and selects the first item. The SetData
 * callback routes clicks to ShowFashion, which sets curSuit, prop and the ownership flags and then
 * calls ShowProperty. OnWearAll sends mount, pet and costume requests for curSuit.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;

public class SuitWnd : SubWnd
{
    /// <summary>
    /// 玩家名称
    /// </summary>
    public UILabel charName;

    /// <summary>
    /// 套装名称
    /// </summary>
    public UILabel suitname;

    /// <summary>
    /// 套装属性
    /// </summary>
    public UILabel value;

    /// <summary>
    /// 穿戴套装容器
    /// </summary>
    public GameObject wearSuit;

    /// <summary>
    /// 基础套装父容器
    /// </summary>
    public UIGrid parent;

    /// <summary>
    /// 时装名称
    /// </summary>
    public UILabel fashionName;

    /// <summary>
    /// 时装图标
    /// </summary>
    public UISpriteEx fashionSprite;

    /// <summary>
    /// 已拥有时装
    /// </summary>
    public GameObject hasFashion;

    /// <summary>
    /// 未拥有时装图标
    /// </summary>
    public GameObject noFashion;

    /// <summary>
    /// 坐骑名称
    /// </summary>
    public UILabel mountName;

    /// <summary>
    /// 坐骑图标
    /// </summary>
    public UISpriteEx mountSprite;

    /// <summary>
    /// 已拥有坐骑
    /// </summary>
    public GameObject hasMount;

    /// <summary>
    /// 未拥有坐骑图标
    /// </summary>
    public GameObject noMount;

    /// <summary>
    /// 宠物名称
    /// </summary>
    public UILabel petName;

    /// <summary>
    /// 宠物图标
    /// </summary>
    public UISpriteEx petSprite;

    /// <summary>
    /// 已拥有宠物图片
    /// </summary>
    public GameObject hasPet;

    /// <summary>
    /// 未获取宠物图片
    /// </summary>
    public GameObject noPet;

    /// <summary>
    /// 评分
    /// </summary>
    public UILabel gs;

    /// <summary>
    /// 宠物是否已经获取
    /// </summary>
    private bool isPet;

    /// <summary>
    /// 时装是否已经获取
    /// </summary>
    private bool isFashion;

    /// <summary>
    /// 坐骑是否已经获取
    /// </summary>
    private bool isMount;

    /// <summary>
    /// 是否第一次进入
    /// </summary>
    private bool first;

    /// <summary>
    /// 是否可以穿戴按钮
    /// </summary>
    private bool isWearSuit;

    /// <summary>
    /// 当前查询的套装
    /// </summary>
    private DressSuitRef curSuit;

    /// <summary>
    /// Items are keyed by their position among the sets that match the profession, so refreshes
    /// reuse them. Items are never removed: if fewer sets match later, the extra ones keep their
    /// old data.
    /// </summary>
    private Dictionary<int, SuitItem> allItem = new Dictionary<int, SuitItem>();

    /// <summary>
    /// Reassigned on every RefreshItem pass, including sets of other professions. ShowProperty
    /// reads curSuit and prop, not this argument.
    /// </summary>
    private DressSuitRef suitRef;

    private SuitItem suitItem;

    /// <summary>
    /// 套装属性
    /// </summary>
    private List<TitlesProp> prop;

    /// <summary>
    /// Reused between ShowProperty calls and cleared at the start of each one.
    /// </summary>
    private StringBuilder bulider = new StringBuilder();

    /// <summary>
    /// 套装消息监听
    /// </summary>
    private static MessageST.MessDel suitMsgDel;

    private void Start()
    {
        // Missing inspector references are only logged. Execution continues, and later null checks
        // guard most of them.
        if(charName==null)
        {
            Debug.LogError("charName未指定");
        }
        if(suitname == null)
        {
            Debug.LogError("suitname未指定");
        }
        if(value == null)
        {
            Debug.LogError("value未指定");
        }
        if(wearSuit == null)
        {
            Debug.LogError("wearSuit未指定");
        }
        if(parent == null)
        {
            Debug.LogError("parent未指定");
        }
        if(fashionName == null)
        {
            Debug.LogError("fashionName未指定");
        }
        if(fashionSprite == null)
        {
            Debug.LogError("fashionSprite未指定");
        }
        if(hasFashion == null)
        {
            Debug.LogError("hasFashion未指定");
        }
        if(noFashion == null)
        {
            Debug.LogError("noFashion未指定");
        }
        if(mountName == null)
        {
            Debug.LogError("mountName未指定");
        }
        if(mountSprite == null)
        {
            Debug.LogError("mountSprite未指定");
        }
        if(hasMount == null)
        {
            Debug.LogError("hasMount未指定");
        }
        if(noMount == null)
        {
            Debug.LogError("noMount未指定");
        }
        if(petName == null)
        {
            Debug.LogError("petName未指定");
        }
        if(petSprite == null)
        {
            Debug.LogError("petSprite未指定");
        }
        if(noPet == null)
        {
            Debug.LogError("noPet未指定");
        }
        if(hasPet == null)
        {
            Debug.LogError("hasPet未指定");
        }
        if(gs==null)
        {
            Debug.LogError("gs未指定");
        }
        first = true;
    }

    private void OnEnable()
    {
        // HandEvent subscribes RefreshItem in the same opening, before the reply can come.
        GameCenter.suitMng.C2S_AskSuitData();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The list comes from config, not from the reply, so it can be built at once. The first
        // item is then clicked so its details show. DontRequireReceiver avoids an error if it has
        // no OnClick.
        RefreshItem();
        if (allItem.ContainsKey(0))
        {
            allItem[0].SendMessage("OnClick", allItem[0], SendMessageOptions.DontRequireReceiver);
            // The costume preview is raised directly with the first item's configID.
            if (GameCenter.fashionMng.OnPreviewFashionEvent != null)
            {
                GameCenter.fashionMng.OnPreviewFashionEvent(allItem[0].configID);
            }
        }
    }

    private void OnDisable()
    {
        GameCenter.suitMng.OnGetSuitEvent -= RefreshItem;
        
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (GameCenter.suitMng != null)
        {
            if (_bind)
            {
                GameCenter.suitMng.OnGetSuitEvent += RefreshItem;
                // A set change re-renders the stats of the shown set.
                GameCenter.suitMng.OnChangeSuit += RefreshData;
            }
            else
            {
                GameCenter.suitMng.OnGetSuitEvent -= RefreshItem;
                GameCenter.suitMng.OnChangeSuit -= RefreshData;
            }
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshItem()
    {
        //玩家昵称显示
        if (GameCenter.mainPlayerMng != null)
        {
            // [b] is the NGUI bold tag, used on every label here.
            charName.text = "[b]" + GameCenter.mainPlayerMng.MainPlayerInfo.Name;
        }
        int preFab = 1;
        FDictionary dic = ConfigMng.Instance.GetAllFittingData();
        if (dic == null)
        {
            Debug.LogError("获取套装数据失败");
            return;
        }
        int addIndex = 0;
        // Only sets with the player's profession are kept, and addIndex counts only those.
        // Example: config A (prof 1), B (prof 2), C (prof 1) with player prof 1 gives A at 0 and C
        // at 1.
        foreach (int item in dic.Keys)
        {
            suitRef = dic[item] as DressSuitRef;
            if (suitRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
                continue;

            // Without a parent grid, no items are made and addIndex stays put.
            if (parent != null)
            {
                if (!allItem.ContainsKey(addIndex))
                {
                    suitItem = SuitItem.CreateNew(parent.transform, preFab);
                    suitItem.SetData(suitRef, ShowFashion);
                    allItem.Add(addIndex, suitItem);
                }
                else
                {
                    allItem[addIndex].SetData(suitRef, ShowFashion);
                }
                addIndex++;
            }
        }
        if (parent != null)
        {
            // Lays the grid out again after items are added or updated.
            parent.Reposition();
        }
    }

    /// <summary>
    /// 展示时装
    /// </summary>
    /// <param name="suitRef"></param>
    private void ShowFashion(DressSuitRef suitRef)
    {
        // Clicking the already shown set (same reference) does nothing.
        if (curSuit == suitRef)
        {
            return;
        }
        curSuit = suitRef;
        // Kept for ShowProperty, which reads prop rather than its argument.
        prop = suitRef.prop;

        DressConfigRef fashionRef = ConfigMng.Instance.GetCosmeticRef(suitRef.dressId);

        // A null result here (missing entry or other type) is shown as a costume not owned.
        CosmeticInfo fashion = GameCenter.fashionMng.FashionDic[suitRef.dressId] as CosmeticInfo;

        //坐骑名字
        MountIllusionRef mount = ConfigMng.Instance.GetMountIllusionRef(suitRef.mountid);

        // mountRef is only looked up when mount exists; it is used inside the mount block below.
        EquipmentRef mountRef = mount == null ? null : ConfigMng.Instance.GetEquipmentRef(mount.illusionltem);

        // pet is used on the next lines without a null check, so PetDic must hold every set's
        // petId.
        PetInfo pet = GameCenter.petMng.PetDic[suitRef.petId] as PetInfo;

        PetRef petRef = ConfigMng.Instance.GetPetRef(suitRef.petId);

        EquipmentRef petItem = ConfigMng.Instance.GetEquipmentRef(pet.PetRefData.petItemId);

        if (suitname != null)
        {
            suitname.text = "[b]" + suitRef.dressName;
        }

        //时装部分
        // Set for every set; a missing fashionRef counts as not owned.
        isFashion = fashionRef != null && fashion != null;
        if (fashionRef != null)
        {
            if (fashionName != null)
            {
                fashionName.text = "[b]" + fashionRef.dressName;
            }
            if (fashionSprite != null)
            {
                fashionSprite.spriteName = fashionRef.dressIcon;
            }
            if(hasFashion!=null&&noFashion!=null)
            {
                hasFashion.SetActive(fashion == null ? false : true);
                noFashion.SetActive(fashion==null?true:false);
            }
        }

        //坐骑部分
        isMount = false;
        if (mount != null)
        {
            if (mountName != null)
            {
                mountName.text = "[b]" + mount.illusionName;
            }
            if (mountSprite != null)
            {
                mountSprite.spriteName = mountRef.item_res;
            }
            if (hasMount != null && noMount != null)
            {
                // The mount counts as owned if any skin entry's type equals the set's mountid.
                // With no current mount, it counts as not owned.
                if (GameCenter.mountMng.CurMountInfo != null)
                {
                    MountInfo sin = GameCenter.mountMng.CurMountInfo;
                    bool has = false;
                    for (int i = 0; i < sin.SkinChangeList.Count; i++)
                    {
                        if ((long)sin.SkinChangeList[i].type == suitRef.mountid)
                        {
                            has = true;
                        }
                    }
                    hasMount.SetActive(has);
                    noMount.SetActive(!has);
                    isMount = has;
                }
                else
                {
                    hasMount.SetActive(false);
                    noMount.SetActive(true);
                    isMount = false;
                }
            }
        }

        //宠物部分
        if (petRef != null)
        {
            //宠物名称
            if (petName != null)
            {
                petName.text = "[b]" + petRef.name;
            }
            //宠物icon
            if (petSprite != null)
            {
                petSprite.spriteName = petItem.item_res;
            }
            //存在显示
            if (hasPet != null && noPet != null)
            {
                hasPet.SetActive(pet.IsActive || pet.IsUsing);
                noPet.SetActive(!pet.IsActive && !pet.IsUsing);
                isPet = pet.IsActive || pet.IsUsing;
            }
            // The wear button shows only when all three parts are owned. This check sits inside
            // the petRef block, so when petRef is null the button and isWearSuit keep their
            // previous state.
            if (isPet && isFashion && isMount)
            {
                wearSuit.SetActive(true);
                isWearSuit = true;
            }
            else
            {
                wearSuit.SetActive(false);
                isWearSuit = false;
            }
        }
        // Runs after the flags are set, so the stat colour reflects isWearSuit.
        RefreshData();//刷新展示数据
        //do preview
        if (GameCenter.fashionMng.OnPreviewFashionEvent != null)
        {
            GameCenter.fashionMng.OnPreviewFashionEvent(suitRef.dressId);
        }
    }

    /// <summary>
    /// 刷新所有数据
    /// </summary>
    private void RefreshData()
    {
        ShowProperty(suitRef);
    }

    /// <summary>
    /// 显示属性
    /// </summary>
    /// <param name="suit"></param>
    private void ShowProperty(DressSuitRef suit)
    {
        if (gs != null)
        {
            // Reads curSuit and prop, so ShowFashion must have run first. A set change before any
            // selection would find them null.
            gs.text = curSuit.gs.ToString();
        }

        if (value != null)
        {
            bulider.Remove(0, bulider.Length);
            for (int i = 0; i < prop.Count; i++)
            {
                // Enum.Parse accepts a member name or a numeric string, so the tag's text form
                // becomes an ActorPropertyTag. For example, a numeric tag 3 parses to the member
                // with value 3.
                ActorPropertyTag tag = (ActorPropertyTag)Enum.Parse(typeof(ActorPropertyTag), prop[i].tag.ToString());
                AttributeTypeRef config = ConfigMng.Instance.GetAttributeTypeRef(tag);
                // One line per stat, in the form "<stat name>+<value>", e.g. a value of 120 gives
                // "...+120".
                bulider.AppendLine(config.stats + "+" + prop[i].value.ToString());
            }
            // Grey 666666 when the set can't be worn, green 00ff00 when all parts are owned. [-]
            // closes the NGUI colour.
            if (!isWearSuit)
            {
                value.text = "[b][666666]" + bulider.ToString() + "[-]";
            }
            else
            {
                value.text = "[b][00ff00]" + bulider.ToString() + "[-]";
            }
        }
    }

    /// <summary>
    /// 穿戴全部
    /// </summary>
    public void OnWearAll()
    {
        if (wearSuit != null)
        {
            // Shows client message 468 with an empty callback. The requests below are sent right
            // away, not after the message is answered.
            GameCenter.messageMng.AddClientMsg(468, delegate
           {

           });
            //穿戴套装全部
            if(curSuit!=null)
            {
                // Three separate requests are sent whatever the ownership flags say.
                GameCenter.mountMng.C2S_ChangeMount(curSuit.mountid);
                GameCenter.petMng.C2S_ActivePetList(12, curSuit.petId);
                GameCenter.fashionMng.C2S_AskWear(curSuit.dressId);
            }
            else
            {
                Debug.LogError("当前数据处理错误");
            }
        }
        else
        {
            Debug.LogError("穿戴错误");
        }
    }
}
