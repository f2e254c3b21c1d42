/*
 * Drives the artifact forging window. The left side lists the artifact recipes for the player's
 * profession, grouped by level range. The right side shows the chosen recipe's base equipment, its
 * three materials and the result, each with an owned-versus-needed count. Picking a recipe stores
 * it in curArtifact and redraws the right side through RRefresh. The player can pick a concrete
 * backpack item from a recommendation list, and the forge button checks the materials and bag
 * space before sending that item's instance ID to the artifact manager. Handlers are attached in
 * OnEnable and removed in OnDisable, so manager events only reach the window while it is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ArtifactForgeWnd : GUIBase
{

    public ItemUI equipUI;                  // 第一行的道具
    public GameObject equipChoseTip;        // 选择装备提示界面
    public UILabel needLabel;
    /// <summary>
    /// Filled with a preview of the required base equipment when RefreshChoseEquip finds no
    /// matching backpack item.
    /// </summary>
    public ItemUI xxx;
    public UIGrid choseTip;

    public ItemUI stuff1;                   // 第二行的材料
    public ItemUI stuff2;                   // 第二行的材料
    public ItemUI stuff3;                   // 第二行的材料
    public ItemUI lastEquip;                // 神器Item

    public GameObject artifactInfo;         // 神器信息
    public GameObject cancalBox;            // 点击storyinfo关闭的
    public GameObject forgeBtn;

    public GameObject storyInfo;
    public UILabel story;                 // 神器描述信息

    public PopoutGifts effect;
    public UITable table;
    public UIGrid test;
    /// <summary>
    /// One ArtifactClassify group per levelrange value of the recipe table. Only Start clears it,
    /// so groups built earlier survive a disable and enable and are refilled by later LRefresh
    /// calls.
    /// </summary>
    private Dictionary<int, ArtifactClassify> classDic = new Dictionary<int, ArtifactClassify>();
    /// <summary>
    /// Recommendation entries keyed by backpack dictionary key, which lets RefreshChoseEquip skip
    /// items it already created.
    /// </summary>
    private Dictionary<int, RecommendEquipment> recommendEquipDic = new Dictionary<int, RecommendEquipment>();
    /// <summary>
    /// Recipe currently selected on the left. RRefresh, RefreshChoseEquip, ClickForge and
    /// PlayEffect all do nothing useful while it is null.
    /// </summary>
    private ArtiFactForgRef curArtifact = null;
    private List<EquipmentInfo> equipList = new List<EquipmentInfo>();
    private TaskTeamWnd task;
    /// <summary>
    /// False until LRefresh has made the default selection. OnEnable resets it, so each time the
    /// window opens it selects the default recipe again.
    /// </summary>
    private bool isFrist = false;

    /// <summary>
    /// Backpack item to be forged. RRefresh sets it from the backpack, ChoseRecommendEquip sets it
    /// from the list, and Inits clears it. ClickForge refuses to forge while it is null.
    /// </summary>
    private EquipmentInfo curEquip;
    private int updateEquipID;
    private void Awake()
    {
        this.mutualExclusion = true;                        // 有会影响的界面
        this.layer = GUIZLayer.TOPWINDOW;
    }

    /// <summary>
    /// Start runs after the first OnEnable, so the first LRefresh here builds the groups and makes
    /// the default selection.
    /// </summary>
    void Start()
    {
         classDic.Clear();
         LRefresh();
    }
    /// <summary>
    /// Every += here has a matching -= in OnDisable. Without it, re-enabling the window would stack
    /// duplicate handlers and each click or event would fire them several times.
    /// </summary>
    void OnEnable()
    {
        isFrist = false;
        if (forgeBtn != null)
        {
            UIEventListener.Get(forgeBtn).onClick += ClickForge;
        }
        if (artifactInfo != null)
        {
            UIEventListener.Get(artifactInfo).onClick += ClickEquipInfo;
        }
        if (effect != null)
        {
            UIEventListener.Get(effect.gameObject).onClick += CloseEffect;
        }
        if (cancalBox != null)
        {
            UIEventListener.Get(cancalBox).onClick += ClickStroyBox;
        }
        // Both refreshes listen to the same change event: RRefresh redraws the counts on the
        // right, and LRefresh refills the recipe groups on the left.
        GameCenter.artifactMng.OnChangeEvent += RRefresh;  // 对事件添加事件
        GameCenter.artifactMng.OnChangeEvent += LRefresh;
        GameCenter.artifactMng.OnInitEvent += Inits;
    }
    void OnDisable()
    {
        if (forgeBtn != null)
        {
            UIEventListener.Get( forgeBtn).onClick -= ClickForge;
        }
        if (artifactInfo != null)
        {
            UIEventListener.Get(artifactInfo).onClick -= ClickEquipInfo;
        }
        if (effect != null)
        {
            UIEventListener.Get(effect.gameObject).onClick -= CloseEffect;
        }
        if (cancalBox != null)
        {
            UIEventListener.Get(cancalBox).onClick -= ClickStroyBox;
        }
        GameCenter.artifactMng.OnChangeEvent -= RRefresh;  // 移除事件
        GameCenter.artifactMng.OnChangeEvent -= LRefresh;
        GameCenter.artifactMng.OnInitEvent -= Inits;
    }
    /// <summary>
    /// Builds or refills the left-hand list from the config table, keeping only recipes whose
    /// career equals the player's profession. The first time a levelrange is seen, a new group is
    /// created under the table and filled. Later recipes in the same range are passed to that
    /// group's Fill.
    /// </summary>
    void LRefresh()
    {
        FDictionary artiFactRef = ConfigMng.Instance.ArtifactRefTable;
        foreach (int id in artiFactRef.Keys)
        {
            ArtiFactForgRef info = artiFactRef[id] as ArtiFactForgRef;
            if (GameCenter.curMainPlayer.Prof == info.career)
            {
                if (!classDic.ContainsKey(info.levelrange))
                {
                    ArtifactClassify ac = ArtifactClassify.Create(table.transform);
                    ac.Fill(info, ClickChoseArtifact);   // 填充方法
                    classDic.Add(info.levelrange, ac);
                }
                else
                {
                    classDic[info.levelrange].Fill(info, ClickChoseArtifact);
                }
            }
        }
        // Runs once per enable, and only when at least one group exists. It simulates clicks so
        // that the group keyed 90 opens and a default recipe in it is selected.
        // DontRequireReceiver keeps SendMessage from logging an error when a target has no
        // OnClick.
        if (classDic.Count > 0 && (!isFrist))
        {
            classDic[90].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            if (classDic[90].artifactDic.ContainsKey(1))
            {
                classDic[90].artifactDic[1].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            // The default recipe key depends on the profession: 1, 11 or 21. For EILEIN, the
            // entry's UIToggle is also set so that it appears checked.
            switch (GameCenter.curMainPlayer.Prof)
            {
                case (int)EPlayerProf.EILEIN:
                    if (classDic[90].artifactDic.ContainsKey(1))
                    {
                        classDic[90].artifactDic[1].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                        classDic[90].artifactDic[1].GetComponent<UIToggle>().Set(true);
                    }
                    break;
                case (int)EPlayerProf.FREYA:
                    if (classDic[90].artifactDic.ContainsKey(11))
                    {
                        classDic[90].artifactDic[11].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    }
                    break;
                case (int)EPlayerProf.SAKURA:
                    if (classDic[90].artifactDic.ContainsKey(21))
                    {
                        classDic[90].artifactDic[21].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                    }
                    break;
            }
            // The group grids are repositioned before the outer table, so the table lays out
            // groups whose heights are already final.
            foreach (int lv in classDic.Keys)
            {
                classDic[lv].son.Reposition();
            }
            isFrist = true;
        }
        table.Reposition();
    }
    /// <summary>
    /// Rebuilds the right side for curArtifact. It needs every slot and a selected recipe, and
    /// otherwise leaves the panel unchanged. The base equipment and the result are shown as preview
    /// infos, not as backpack items.
    /// </summary>
    void RRefresh()                                                                     // 右边显示方法
    {
        if (lastEquip != null && stuff1 != null && stuff2 != null && stuff3 != null && equipUI != null && curArtifact != null)
        {
            EquipmentInfo info = new EquipmentInfo(curArtifact.equipment, EquipmentBelongTo.PREVIEW);
            equipUI.FillInfo(info);
            EquipmentInfo last = new EquipmentInfo(curArtifact.artifacts, EquipmentBelongTo.PREVIEW);
            lastEquip.FillInfo(last);
            if (GameCenter.inventoryMng != null)   // 是否拥有这个装备，拥有这个装备显示绿色，反之显示红色
            {
                // Ends with curEquip set to the first backpack item whose EID matches the base
                // equipment, or null if none does, because every non-matching key writes null and
                // a match breaks out of the loop.
                foreach (int id in GameCenter.inventoryMng.BackPackDictionary.Keys)
                {
                    if (GameCenter.inventoryMng.BackPackDictionary[id].EID == curArtifact.equipment)
                    {
                        curEquip = GameCenter.inventoryMng.BackPackDictionary[id];
                        break;
                    }
                    else
                    {
                        curEquip = null;
                    }
                }
            }
            // The base equipment always needs exactly one. Owning 2 shows "2/ 1" in green, and
            // owning 0 shows "0/ 1" in red.
            if (GameCenter.inventoryMng.GetNumberByType(curArtifact.equipment) > 0)
            {
                equipUI.strengthenLv.text = "[b][00ff00]" + GameCenter.inventoryMng.GetNumberByType(curArtifact.equipment) + "/ 1";
            }
            else
            {
                equipUI.strengthenLv.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(curArtifact.equipment) + "/ 1";
            }
            equipUI.strengthenLv.gameObject.SetActive(true);
            // Each entry in the list overwrites the same stuff1 slot, so the slot ends up showing
            // the last entry. The count is green when owned ≥ needed: for example, 3 owned of 5
            // needed gives "3/5" in red.
            for (int i = 0; i < curArtifact.materialOneList.Count; i++)
            {
                EquipmentInfo material = new EquipmentInfo(curArtifact.materialOneList[i].materialOne, EquipmentBelongTo.PREVIEW);
                stuff1.FillInfo(material);
                if (GameCenter.inventoryMng.GetNumberByType(material.EID) >= curArtifact.materialOneList[i].materialNum)
                {
                    stuff1.strengthenLv.text = "[b][00ff00]" + GameCenter.inventoryMng.GetNumberByType(material.EID) + "/" + curArtifact.materialOneList[i].materialNum;
                }
                else
                {
                    stuff1.strengthenLv.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(material.EID) + "/" + curArtifact.materialOneList[i].materialNum;
                }
                stuff1.strengthenLv.gameObject.SetActive(true);
            }
            for (int i = 0; i < curArtifact.materialTwoList.Count; i++)
            {
                EquipmentInfo material = new EquipmentInfo(curArtifact.materialTwoList[i].materialOne, EquipmentBelongTo.PREVIEW);
                stuff2.FillInfo(material);
                if (GameCenter.inventoryMng.GetNumberByType(material.EID) >= curArtifact.materialTwoList[i].materialNum)
                {
                    stuff2.strengthenLv.text = "[b][00ff00]" + GameCenter.inventoryMng.GetNumberByType(material.EID) + "/" + curArtifact.materialTwoList[i].materialNum;
                }
                else
                {
                    stuff2.strengthenLv.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(material.EID) + "/" + curArtifact.materialTwoList[i].materialNum;
                }
                stuff2.strengthenLv.gameObject.SetActive(true);
            }
            for (int i = 0; i < curArtifact.materialThreeList.Count; i++)
            {
                EquipmentInfo material = new EquipmentInfo(curArtifact.materialThreeList[i].materialOne, EquipmentBelongTo.PREVIEW);
                stuff3.FillInfo(material);
                if (GameCenter.inventoryMng.GetNumberByType(material.EID) >= curArtifact.materialThreeList[i].materialNum)
                {
                    stuff3.strengthenLv.text = "[b][00ff00]" + GameCenter.inventoryMng.GetNumberByType(material.EID) + "/" + curArtifact.materialThreeList[i].materialNum;
                }
                else
                {
                    stuff3.strengthenLv.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(material.EID) + "/" + curArtifact.materialThreeList[i].materialNum;
                }
                stuff3.strengthenLv.gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 选择建议装备
    /// </summary>
    void RefreshChoseEquip()
    {
        needLabel.gameObject.SetActive(false);
        xxx.gameObject.SetActive(false);
        if (GameCenter.inventoryMng != null && curArtifact != null && choseTip != null)
        {
            foreach (int id in GameCenter.inventoryMng.BackPackDictionary.Keys)                   // 遍历背包
            {
                if (GameCenter.inventoryMng.BackPackDictionary[id].EID == curArtifact.equipment && !recommendEquipDic.ContainsKey(id))
                {
                    RecommendEquipment re = RecommendEquipment.Create(choseTip.transform);      // 将背包里有的选中装备生成
                    re.Fill(GameCenter.inventoryMng.BackPackDictionary[id]);
                    // Each created entry is wired to ChoseRecommendEquip, which reads the
                    // RecommendEquipment component from the clicked object.
                    UIEventListener.Get(re.gameObject).onClick += ChoseRecommendEquip;
                    recommendEquipDic.Add(id, re);
                }
            }
            if (recommendEquipDic.Count <= 0)
            {
                needLabel.gameObject.SetActive(true);
                xxx.gameObject.SetActive(true);
                if (curArtifact != null)                                                         // 没有装备时，显示所需装备
                {
                    EquipmentInfo info = new EquipmentInfo(curArtifact.equipment, EquipmentBelongTo.PREVIEW);
                    xxx.FillInfo(info);
                }
            }
            choseTip.Reposition();                                                              
        }
    }
    /// <summary>
    /// Makes the clicked backpack item the one to forge, overriding the item that RRefresh found,
    /// and closes the panel.
    /// </summary>
    void ChoseRecommendEquip(GameObject gg)                                                  // 选择要锻造的装备
    {
        RecommendEquipment re = gg.GetComponent<RecommendEquipment>();
        if (re != null)
        {
            updateEquipID = re.instanceID;
            curEquip = re.curInfo;
            equipUI.FillInfo(re.curInfo);
        }
        if (equipChoseTip != null)
        {
            equipChoseTip.SetActive(false);
        }
    }
    /// <summary>
    /// 神器选择
    /// </summary>
    /// <param name="refe"></param>
    void ClickChoseArtifact(ArtiFactForgRef refe)                                         // 神器选择
    {
        curArtifact = refe;
        updateEquipID = 0;
        equipUI.FillInfo(null);
        if (equipChoseTip != null)
        {
            equipChoseTip.SetActive(false);
        }
        RRefresh();
    }
    /// <summary>
    /// Toggles the recommendation panel. The old entries are always destroyed and the dictionary
    /// cleared, so reopening rebuilds the list from the current backpack. DestroyImmediate inside
    /// the loop is allowed because the dictionary is not changed until Clear.
    /// </summary>
    void ClickChoseEquipe(GameObject gg)                                                    // 选择装备
    {
        if (equipChoseTip != null)
        {
            equipChoseTip.SetActive(!equipChoseTip.activeSelf);
            foreach (int id in recommendEquipDic.Keys)
            {
                GameObject.DestroyImmediate(recommendEquipDic[id].gameObject);
            }
            recommendEquipDic.Clear();
            if (equipChoseTip.activeSelf)
            {
                RefreshChoseEquip();
            }
        }
    }
    /// <summary>
    /// 锻造
    /// </summary>
    /// <param name="gg"></param>
    void ClickForge(GameObject gg)
    {
        if (curArtifact != null)
        {
            EquipmentInfo one = new EquipmentInfo(curArtifact.materialOneList[0].materialOne, EquipmentBelongTo.PREVIEW);
            bool a = GameCenter.inventoryMng.GetNumberByType(one.EID) >= curArtifact.materialOneList[0].materialNum;
            EquipmentInfo two = new EquipmentInfo(curArtifact.materialTwoList[0].materialOne, EquipmentBelongTo.PREVIEW);
            bool b = GameCenter.inventoryMng.GetNumberByType(two.EID) >= curArtifact.materialTwoList[0].materialNum;
            EquipmentInfo three = new EquipmentInfo(curArtifact.materialThreeList[0].materialOne, EquipmentBelongTo.PREVIEW);
            bool c = GameCenter.inventoryMng.GetNumberByType(three.EID) >= curArtifact.materialThreeList[0].materialNum;
            if (curEquip != null && a && b && c)                  // 判断条件是否符合
            {
                if (GameCenter.inventoryMng.IsBagFull)
                {
                    GameCenter.messageMng.AddClientMsg(18);
                    return;
                }
                GameCenter.artifactMng.C2S_EquireForge(curEquip.InstanceID);    // 发送锻造装备的实例ID给服务器
                // 清空数据
                equipUI.FillInfo(null);
                PlayEffect();
                RRefresh();
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(482);
            }
        }
    }
    /// <summary>
    /// Shows the effect root and its parts, and displays the recipe's result item in it. The
    /// animation is closed by clicking the effect object, which is handled by CloseEffect.
    /// </summary>
    void PlayEffect()                                                           // 触发锻造成功，播一段动画
    {
        if (effect != null)
        {
            effect.gameObject.SetActive(true);
            effect.effect1.SetActive(true);
            effect.commonitem.gameObject.SetActive(true);
            effect.equie.gameObject.SetActive(true);
            if (curArtifact != null)
            {
                EquipmentInfo info = new EquipmentInfo(curArtifact.artifacts, EquipmentBelongTo.PREVIEW);
                if (info != null)
                {
                    effect.equie.JustFillInfo(info, false);
                }
            }
        }
    }
    /// <summary>
    /// Hides exactly the objects that PlayEffect turned on.
    /// </summary>
    void CloseEffect(GameObject gg)
    {
        if (effect != null)
        {
            effect.gameObject.SetActive(false);
            effect.effect1.SetActive(false);
            effect.commonitem.gameObject.SetActive(false);
            effect.equie.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 退出的method
    /// </summary>
    /// <param name="gg"></param>
    void ClickStroyBox(GameObject gg )
    {
        if (storyInfo.activeSelf)
        {
            storyInfo.SetActive(false);
        }
    }
    /// <summary>
    /// 神器信息
    /// </summary>
    /// <param name="gg"></param>
    void ClickEquipInfo(GameObject gg)
    {
        if (artifactInfo != null && storyInfo != null)
        {
            if (!storyInfo.activeSelf)
            {
                storyInfo.SetActive(true);
            }
            if (storyInfo.activeSelf && story != null && curArtifact != null)
            {
      
            }
        }
    }
    /// <summary>
    /// 初始化
    /// </summary>
    void Inits()
    {
        updateEquipID = 0;
        if (equipChoseTip != null)
        {
            equipChoseTip.SetActive(false);
        }
        if (artifactInfo != null)
        {
            artifactInfo.SetActive(false);
        }
        curEquip = null;
    }

    /// <summary>
    /// Hides the object that was clicked.
    /// </summary>
    void ClickCloseTip(GameObject gg)
    {
        gg.gameObject.SetActive(false);
    }


}
