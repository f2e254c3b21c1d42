/*
 * Drives a relic window that reads everything from GameCenter.relicMng. It fills the relic slots,
 * the obtained count, the active-effect text, the summed relic attributes and power, and the sword
 * upgrade panel, both on open and each time the manager raises its refresh event. Button handlers
 * are bound in OnEnable and unbound in OnDisable. Each refresh points a slot's click at either a
 * reveal popup or the upgrade window, depending on whether the relic is obtained. ClickRelic
 * stores curInfo, which the sure and activate buttons send to the server, and the manager's
 * change-relic event then hides the popup.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Window component whose fields are assigned in the inspector. Most handlers null-check them, so
/// any part of the layout left unassigned is skipped rather than updated.
/// </summary>
public class NRelicWnd : GUIBase
{
    #region UI组件字段
    ///<summary>
    ///相关属性按钮
    ///</summary>
    public GameObject relicProtertyBtn;
    ///<summary>
    ///相关属性面板
    ///</summary>
    public GameObject relicAttach;
    /// <summary>
    /// 整体属性面板战力值
    /// </summary>
    public UILabel relicAllValue;
    /// <summary>
    /// 整体属性列表
    /// </summary>
    public UIExGrid relicAllProterty;
    /// <summary>
    /// 关闭面板按钮
    /// </summary>
    public GameObject closeRelic;
    /// <summary>
    /// 古遗迹数量
    /// </summary>
    public UILabel allCount;
    /// <summary>
    /// 当前激活效果
    /// </summary>
    public UILabel activeEffect;



    /// <summary>
    /// 废剑等级
    /// </summary>
    public UILabel swordLev;
    /// <summary>
    /// 废剑面板战力
    /// </summary>
    public UILabel swordValue;
    /// <summary>
    /// 废剑属性按钮
    /// </summary>
    public GameObject protertyBtn;
    /// <summary>
    /// 废剑属性面板
    /// </summary>
    public GameObject swordAttach;
    /// <summary>
    /// 废剑属性
    /// </summary>
    public UILabel swordAttachProterty;
    /// <summary>
    /// 废剑属性名字
    /// </summary>
    public UILabel swordAttachProtertyName;
    /// <summary>
    /// 废剑提供的遗迹属性
    /// </summary>
    public UIGrid relicToSwordProterty;
    /// <summary>
    /// 关闭废剑属性按钮
    /// </summary>
    public GameObject closeSword;
    /// <summary>
    /// 消耗物品
    /// </summary>
    public ItemUI upSword;
    /// <summary>
    /// 消耗名字
    /// </summary>
    public UILabel upSwordItemName;
    /// <summary>
    /// 消耗数量
    /// </summary>
    public UILabel upSwordItemNum;
    /// <summary>
    /// 消耗金币
    /// </summary>
    public UILabel costNum;
    /// <summary>
    /// 升级按钮
    /// </summary>
    public GameObject upBtn;
    /// <summary>
    /// 废剑升级红点
    /// </summary>
    public GameObject upBtnRedPoint;
    /// <summary>
    /// 获得新遗迹
    /// </summary>
    public GameObject effect;
    /// <summary>
    /// Texture inside the reveal effect that ClickRelic fills with the chosen relic's picture.
    /// </summary>
    public UITexture effectTexture;

    /// <summary>
    /// Popup root that ClickRelic shows together with effect. ClickUpRelic and EffectSureBtnC hide
    /// it again.
    /// </summary>
    public GameObject getNewRelic;
    /// <summary>
    /// Name label in the reveal popup, filled by ClickRelic.
    /// </summary>
    public UILabel newRelicName;
    /// <summary>
    /// Passive-skill description label in the reveal popup, read from the skill row for the level
    /// after ServerLv.
    /// </summary>
    public UILabel newRelicProterty;
    /// <summary>
    /// 收起遗迹界面
    /// </summary>
    public GameObject sureBtn;
    /// <summary>
    /// 激活按钮
    /// </summary>
    public GameObject activeBtn;
    /// <summary>
    /// 升级废剑包括的所有遗迹
    /// </summary>
    public UISortBehavior upSwordEffect;
    /// <summary>
    /// Assigned as widgetInFrontOfMe on each upgrade effect copy so the copy's sorting is placed
    /// against this sprite.
    /// </summary>
    public UISprite thisis;
    /// <summary>
    /// Parent for the upgrade effect copies spawned in UpSword.
    /// </summary>
    public Transform effectParent;
    #endregion

    #region 非UI字段
    /// <summary>
    /// Slot i shows the relic stored under dictionary key i + 1, so the relic keys must run from 1
    /// up to at least the number of slots.
    /// </summary>
    public List<NRelic> relics = new List<NRelic>();
    /// <summary>
    /// Relic picked by the last ClickRelic or ClickUpRelic. The sure and activate buttons send
    /// nothing while it is null.
    /// </summary>
    private RelicInfo curInfo;
    /// <summary>
    /// Manager reference cached by Refresh. Handlers that read it depend on at least one Refresh
    /// having run first.
    /// </summary>
    private RelicMng info;
    /// <summary>
    /// Rows of the summed attribute panel, created once per attribute tag and reused afterwards.
    /// Entries are only added or updated here, never removed.
    /// </summary>
    private Dictionary<ActorPropertyTag, RelicWndPropItem> protertyValue = new Dictionary<ActorPropertyTag, RelicWndPropItem>();
    /// <summary>
    /// Per-tag attribute sums, rebuilt from zero on every RefreshRelicProterty call.
    /// </summary>
    private Dictionary<ActorPropertyTag, int> temp = new Dictionary<ActorPropertyTag, int>();
    /// <summary>
    /// Power of all obtained relics, recomputed in RefreshRelicProterty.
    /// </summary>
    private int allGs;
    /// <summary>
    /// Sword panel rows keyed by relic ID. OnEnable destroys and clears them, so each enable builds
    /// fresh rows.
    /// </summary>
    private Dictionary<int, NSwordPropItem> swordPorp = new Dictionary<int, NSwordPropItem>();
    /// <summary>
    /// Sword panel power: relic contributions plus the sword's own Gs.
    /// </summary>
    private int swordGs;
    /// <summary>
    /// Sword data taken from the manager at each sword refresh. UpSword does nothing while it is
    /// null.
    /// </summary>
    private SwordInfo curSword;
    private Dictionary<ActorPropertyTag, int> swordPropValue = new Dictionary<ActorPropertyTag, int>();
    /// <summary>
    /// Builder shared by both sword label columns and emptied before each use.
    /// </summary>
    private StringBuilder str = new StringBuilder();
    #endregion

    #region 函数
    /// <summary>
    /// Sets the GUIBase layer and mutual-exclusion flag before the window is first used.
    /// </summary>
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
    }

    /// <summary>
    /// Mirrors OnEnable. Every -= here must match a += there, or handlers would pile up across
    /// enable cycles. The close buttons are handled only when both are assigned, exactly as in
    /// OnEnable.
    /// </summary>
    void OnDisable()
    {
        if (relicProtertyBtn != null)
        {
            UIEventListener.Get(relicProtertyBtn).onClick -= OpenRelicProterty;
        }

        if (protertyBtn != null)
        {

            UIEventListener.Get(protertyBtn).onClick -= OpenSwordProterty;
        }

        if (closeRelic != null && closeSword != null)
        {

            UIEventListener.Get(closeRelic).onClick -= CloseProterty;
            UIEventListener.Get(closeSword).onClick -= CloseProterty;
        }

        if (activeBtn != null)
        {

            UIEventListener.Get(activeBtn).onClick -= EffectActiveBtn;
        }

        if (sureBtn != null)
        {

            UIEventListener.Get(sureBtn).onClick -= EffectSureBtn;
        }
        if (upBtn != null)
        {
            UIEventListener.Get(upBtn).onClick -= UpSword;
        }
        // These manager events are also removed in OnClose. Removing a delegate that is not
        // attached has no effect in C#, so the double removal is harmless.
        GameCenter.relicMng.OnRefreshEvent -= Refresh;
        GameCenter.relicMng.OnChangeRelicEvent -= EffectSureBtnC;
    }
    /// <summary>
    /// Runs a Refresh on open, so the window shows current data without waiting for a manager
    /// event.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }
    /// <summary>
    /// Subscribes to the manager and the buttons, then resets state left from the last time the
    /// window was shown.
    /// </summary>
    void OnEnable()
    {

        GameCenter.relicMng.OnRefreshEvent += Refresh;
        GameCenter.relicMng.OnChangeRelicEvent += EffectSureBtnC;
        if (relicProtertyBtn != null)
        {
            UIEventListener.Get(relicProtertyBtn).onClick += OpenRelicProterty;
        }

        if (protertyBtn != null)
        {

            UIEventListener.Get(protertyBtn).onClick += OpenSwordProterty;
        }

        if (closeRelic != null && closeSword != null)
        {

            UIEventListener.Get(closeRelic).onClick += CloseProterty;
            UIEventListener.Get(closeSword).onClick += CloseProterty;
        }

        if (activeBtn != null)
        {

            UIEventListener.Get(activeBtn).onClick += EffectActiveBtn;
        }

        if (sureBtn != null)
        {

            UIEventListener.Get(sureBtn).onClick += EffectSureBtn;
        }
        if (upBtn != null)
        {
            UIEventListener.Get(upBtn).onClick += UpSword;
        }

        if (GameCenter.relicMng != null)
        {
            // Clears the manager flag that EffectActiveBtn sets when a relic is requested through
            // the activate button.
            GameCenter.relicMng.isActive = false;
        }
        if (upBtnRedPoint != null)
        {
            // Starts hidden. RefreshSwordProterty sets it from curSword.IsUp.
            upBtnRedPoint.SetActive(false);
        }
        // Destroys the cached sword rows, so RefreshSwordProterty recreates one per relic on the
        // next refresh.
        foreach (NSwordPropItem oldItem in swordPorp.Values)
        {
            if (oldItem != null)
            {
                NGUITools.Destroy(oldItem.gameObject);
            }
        }
        swordPorp.Clear();
        temp.Clear();
    }
    /// <summary>
    /// Only forwards to the base class. This window's own bindings live in OnEnable and OnDisable.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
        }
    }

    /// <summary>
    /// Unsubscribes from the manager on close, as OnDisable also does.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.relicMng.OnRefreshEvent -= Refresh;
        GameCenter.relicMng.OnChangeRelicEvent -= EffectSureBtnC;
    }

    #endregion
    /// <summary>
    /// Rebuilds every slot and label from the manager, then updates the attribute panel and the
    /// sword panel.
    /// </summary>
    private void Refresh()
    {
        if (GameCenter.relicMng != null)
        {
            info = GameCenter.relicMng;
        }
        if (info != null)
        {
            for (int i = 0; i < relics.Count; i++)
            {
                // Keys start at 1, so slot 0 shows key 1 and slot 2 shows key 3.
                RelicInfo tempri = info.RelicInfoDictionary[i + 1] as RelicInfo;
                relics[i].pic.spriteName = tempri.RelicIconName;
                // Stores the relic ID so the click handlers can look the relic up again.
                relics[i].index = tempri.ID;
                if (relics[i] != null)
                {
                    // Only the slot whose ID equals ShowActId shows the active marker.
                    if (relics[i].index == info.ShowActId)
                    {
                        relics[i].isActive.SetActive(true);
                    }
                    else
                    {
                        relics[i].isActive.SetActive(false);
                    }
                    // A slot is drawn in colour when its relic is obtained or collectable, and
                    // gray otherwise.
                    if (tempri.ServerHasGot == true || tempri.CanGet == true)
                    {
                        if (tempri.ServerHasGot == true)
                        {
                            // The handler is removed before being added, so each refresh leaves
                            // exactly one handler on the slot. A relic that changes from
                            // collectable to obtained switches from the popup to the upgrade
                            // window.
                            UIEventListener.Get(relics[i].gameObject).onClick -= ClickRelic;
                            UIEventListener.Get(relics[i].gameObject).onClick += ClickUpRelic;
                            // Obtained relics show their level, for example Lv.4.
                            relics[i].getNum.text = "[b]" + "Lv." + tempri.ServerLv;
                        }
                        else
                        {
                            UIEventListener.Get(relics[i].gameObject).onClick -= ClickUpRelic;
                            UIEventListener.Get(relics[i].gameObject).onClick += ClickRelic;

                            // Collectable relics show fragments against the amount needed, for
                            // example 10/10.
                            relics[i].getNum.text = "[b]" + tempri.ServerDebrisNum + "/" + tempri.NeedNum;
                        }
                        relics[i].pic.IsGray = UISpriteEx.ColorGray.normal;
                    }
                    else
                    {
                        relics[i].pic.IsGray = UISpriteEx.ColorGray.Gray;
                        relics[i].getNum.text = "[b]" + tempri.ServerDebrisNum + "/" + tempri.NeedNum;
                    }
                    // The red point shows in three cases. A relic that is collectable but not
                    // obtained. An obtained relic below both OpenLv and MaxLev whose
                    // ServerDebrisNum reaches UpNeedNum (level 4, OpenLv 5, MaxLev 10, 6
                    // fragments, 5 needed: shown). An obtained relic at or above OpenLv with
                    // CurFixLv below MaxFixLv and RelicCanFix or RelicCanUp set. Every other case
                    // hides it.
                    if (tempri.CanGet == true && tempri.ServerHasGot == false)
                    {
                        relics[i].redPoint.SetActive(true);
                    }
                    else if (tempri.ServerHasGot == true && tempri.ServerLv < tempri.OpenLv)
                    {
                        if (tempri.ServerLv < tempri.MaxLev)
                        {
                            if (tempri.ServerDebrisNum >= tempri.UpNeedNum)
                            {
                                relics[i].redPoint.SetActive(true);
                            }
                            else
                            {
                                relics[i].redPoint.SetActive(false);
                            }
                        }
                        else
                        {
                            relics[i].redPoint.SetActive(false);
                        }
                    }
                    else if (tempri.ServerHasGot == true && tempri.ServerLv >= tempri.OpenLv)
                    {
                        if (tempri.CurFixLv < tempri.MaxFixLv)
                        {
                            if (tempri.RelicCanFix || tempri.RelicCanUp)
                            {
                                relics[i].redPoint.SetActive(true);
                            }
                            else
                            {
                                relics[i].redPoint.SetActive(false);
                            }
                        }
                        else
                        {
                            relics[i].redPoint.SetActive(false);
                        }
                    }
                    else
                    {
                        relics[i].redPoint.SetActive(false);
                    }
                }
            }
            if (allCount != null)
            {
                // Counts obtained relics across the whole dictionary, not only those with slots,
                // and shows them against AllCount, for example 3/8.
                int temp = 0;
                foreach (int ico in info.RelicInfoDictionary.Keys)
                {
                    RelicInfo tm = info.RelicInfoDictionary[ico] as RelicInfo;
                    if (tm.ServerHasGot == true)
                    {
                        temp++;
                    }
                }
                allCount.text = "[b]" + temp + "/" + info.AllCount;
            }
            if (activeEffect != null)
            {
                // A ShowActId above zero names the relic whose passive skill for its current level
                // is described. If no skill row exists, the label keeps its previous text.
                int tid = info.ShowActId;
                if (tid > 0)
                {
                    RelicInfo tempinfo = info.RelicInfoDictionary[tid] as RelicInfo;

                    RelicLevelSkillStepRef rlret = ConfigMng.Instance.GetRelicLevelSkillRefTable(tempinfo.ID, tempinfo.ServerLv);
                    if (rlret != null)
                    {
                        PassiveSkillRef pRef = ConfigMng.Instance.GetPassiveSkillRef(rlret.skillId);
                        activeEffect.text = "[b]" + pRef.des;
                    }
                }
                else
                {
                    activeEffect.text = "[b]当前无激活效果";
                }
            }
            //-----------------------------------遗迹相关属性更新
            RefreshRelicProterty();
            //-------------------------------------废剑相关属性更新
            RefreshSwordProterty();
        }
    }

    /// <summary>
    /// Sums the attributes and power of every obtained relic and pushes them into the summed
    /// attribute rows and the power label.
    /// </summary>
    private void RefreshRelicProterty()
    {
        temp.Clear();
        allGs = 0;
        foreach (int dec in info.RelicInfoDictionary.Keys)
        {
            RelicInfo ri = info.RelicInfoDictionary[dec] as RelicInfo;
            if (ri.ServerHasGot == true)
            {
                for (int i = 0; i < ri.PropList.Count; i++)
                {
                    if (!temp.ContainsKey(ri.PropList[i].tag))
                    {
                        // Value is (baseValue + growsValue × (ServerLv − 1)) × (1 + CurFixLv /
                        // 100), truncated to int. For example, base 10, growth 5, level 3 and fix
                        // level 20 give (10 + 10) × 1.2 = 24. Values for the same tag from several
                        // relics are added together.
                        temp.Add(ri.PropList[i].tag, (int)((ri.PropList[i].baseValue + ri.PropList[i].growsValue * (ri.ServerLv - 1)) * (1f + ri.CurFixLv / 100f)));
                    }
                    else
                    {
                        temp[ri.PropList[i].tag] += (int)((ri.PropList[i].baseValue + ri.PropList[i].growsValue * (ri.ServerLv - 1)) * (1f + ri.CurFixLv / 100f));
                    }
                }
                // Power is GS × ServerLv × (1 + CurFixLv / 100), truncated. For example, GS 100,
                // level 3 and fix level 20 give 360.
                allGs += (int)(ri.GS * ri.ServerLv * (1f + ri.CurFixLv / 100f));
            }
        }
        // Rows are created or updated only when at least one obtained relic contributes
        // attributes.
        if (temp.Count > 0 && relicAllProterty != null)
        {
            foreach (ActorPropertyTag apt in temp.Keys)
            {
                if (!protertyValue.ContainsKey(apt))
                {
                    RelicWndPropItem rwItem = RelicWndPropItem.CreateRelicMainProp(apt, temp[apt], relicAllProterty.transform);
                    protertyValue.Add(apt, rwItem);
                }
                else
                {
                    protertyValue[apt].SetDataAllProp(apt, temp[apt]);
                }
            }
        }
        
        if (relicAllValue != null)
        {
            relicAllValue.text = allGs.ToString();
        }
    }

    /// <summary>
    /// Fills the sword panel: level, gold cost, property columns, cost item and owned count, one
    /// row per relic, and the total power.
    /// </summary>
    private void RefreshSwordProterty()
    {
        swordGs = 0;
        curSword = null;
        str.Remove(0, str.Length);
        // The panel updates only when these five references are assigned. Otherwise curSword stays
        // null, and UpSword then does nothing.
        if (swordLev != null && swordValue != null && costNum != null && upSwordItemName != null && upBtnRedPoint != null)
        {
            curSword = GameCenter.relicMng.CurSword;
            upBtnRedPoint.SetActive(curSword.IsUp);
            swordLev.text = "[b]" + info.RubbishSwordLev;
            costNum.text = "[b]" + curSword.Price;
            // The two loops build parallel columns, values in one label and names in the other.
            // Line i of each column belongs to the same property.
            for (int i = 0; i < curSword.SwordProp.Count; i++)
            {
                str.Append("+" + curSword.SwordProp[i].baseValue + " \n");
            }
            swordAttachProterty.text = str.ToString();
            str.Remove(0, str.Length);
            for (int i = 0; i < curSword.SwordProp.Count; i++)
            {
                str.Append(ConfigMng.Instance.GetAttributeTypeName(curSword.SwordProp[i].tag) + "\n");
            }
            swordAttachProtertyName.text = str.ToString();
            // A preview item built from ItemId fills the cost icon and name and gives the EID used
            // to count the player's stock.
            EquipmentInfo ei = new EquipmentInfo(curSword.ItemId, EquipmentBelongTo.PREVIEW);
            if (ei != null)
            {
                upSword.FillInfo(ei);
            }
            upSwordItemName.text = ei.ItemName;
            // The count turns red when stock is below ItemNum, for example 2/5.
            if (GameCenter.inventoryMng.GetNumberByType(ei.EID) >= curSword.ItemNum)
            {
                upSwordItemNum.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(ei.EID) + "/" + curSword.ItemNum;
            }
            else
            {
                upSwordItemNum.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(ei.EID) + "/" + curSword.ItemNum;
            }
            if (relicToSwordProterty != null)
            {
                // Every relic gets a row, obtained or not. Only obtained relics add actGs ×
                // RubbishSwordLev to the power, so actGs 50 at sword level 4 adds 200.
                foreach (int iD in info.RelicInfoDictionary.Keys)
                {
                    RelicInfo re = info.RelicInfoDictionary[iD] as RelicInfo;

                    if (!swordPorp.ContainsKey(iD))
                    {
                        NSwordPropItem nsItem = NSwordPropItem.CreateItem(relicToSwordProterty.transform);
                        nsItem.SetDate(re);
                        swordPorp.Add(iD, nsItem);

                    }
                    else
                    {
                        swordPorp[iD].SetDate(re);
                    }
                    if (re.ServerHasGot == true)
                    {
                        swordGs += re.actGs * GameCenter.relicMng.RubbishSwordLev;
                    }
                }
                // Lays the grid out again after rows may have been added.
                relicToSwordProterty.Reposition();
            }
            // The sword's own Gs is added after the relic contributions.
            swordGs += curSword.Gs;
            swordValue.text = "[b]" + swordGs;

        }
    }

    /// <summary>
    /// Hides the reveal popup, places the relic on the manager as CurRelicInfo for the upgrade
    /// window, then switches to that window.
    /// </summary>
    private void ClickUpRelic(GameObject gg)
    {
        NRelic nRelic = gg.GetComponent<NRelic>();
        if (nRelic != null)
        {
            getNewRelic.SetActive(false);
            effect.SetActive(false);
            curInfo = info.RelicInfoDictionary[nRelic.index] as RelicInfo;
            GameCenter.relicMng.CurRelicInfo = curInfo;
            if (curInfo != null)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.RELICUP, GUIType.ANCIENTRELIC);
            }
        }
    }
    /// <summary>
    /// Fills the reveal popup with the relic's picture, name and next-level passive, then shows it.
    /// Nothing is sent to the server here; the sure and activate buttons do that with curInfo.
    /// </summary>
    private void ClickRelic(GameObject gg)
    {
        NRelic nRelic = gg.GetComponent<NRelic>();
        if (nRelic != null)
        {
            curInfo = info.RelicInfoDictionary[nRelic.index] as RelicInfo;
            if (curInfo != null)
            {
                Texture texture = exResources.GetResource(ResourceType.TEXTURE, curInfo.RelicPic) as Texture;
                if (texture != null && effectTexture != null)
                {
                    effectTexture.mainTexture = texture;
                }
                if (newRelicName != null)
                {
                    newRelicName.text = "[b]" + curInfo.Name;
                }
                if (newRelicProterty != null)
                {
                    RelicLevelSkillStepRef rlret = ConfigMng.Instance.GetRelicLevelSkillRefTable(curInfo.ID, curInfo.ServerLv + 1);
                    if (rlret != null)
                    {
                        PassiveSkillRef pRef = ConfigMng.Instance.GetPassiveSkillRef(rlret.skillId);
                        newRelicProterty.text = "[b]" + pRef.des;
                    }
                }
                if (effect != null)
                {
                    effect.SetActive(true);
                }
                if (getNewRelic != null)
                {
                    getNewRelic.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Shows the relic attribute panel if it is hidden.
    /// </summary>
    private void OpenRelicProterty(GameObject gg)
    {
        if (relicAttach != null)
        {
            if (relicAttach.activeSelf == false)
            {
                relicAttach.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the sword attribute panel if it is hidden.
    /// </summary>
    private void OpenSwordProterty(GameObject gg)
    {
        if (swordAttach != null)
        {
            if (swordAttach.activeSelf == false)
            {
                swordAttach.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Hides the clicked button's parent, so each close button must be a direct child of the panel
    /// it closes.
    /// </summary>
    private void CloseProterty(GameObject gg)
    {
        gg.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// Requests the relic stored by the last click. The popup hides only when the manager later
    /// raises OnChangeRelicEvent.
    /// </summary>
    private void EffectSureBtn(GameObject gg)
    {
        if (curInfo != null)
        {
            GameCenter.relicMng.C2S_RequestGetRelic(curInfo);
        }
    }

    /// <summary>
    /// Handler for the manager's change-relic event. It hides the reveal effect and the popup only
    /// when both are assigned.
    /// </summary>
    private void EffectSureBtnC()
    {
        if (effect != null && getNewRelic != null)
        {
            effect.SetActive(false);
            getNewRelic.SetActive(false);
        }
    }
    /// <summary>
    /// Sends the same request as the sure button and also sets the manager's isActive flag, which
    /// OnEnable resets to false.
    /// </summary>
    private void EffectActiveBtn(GameObject gg)
    {
        if (curInfo != null)
        {
            GameCenter.relicMng.C2S_RequestGetRelic(curInfo);
            info.isActive = true;
        }
    }

    /// <summary>
    /// Upgrades only while CurLev is below the value of parameter 944. If the item count, gold or
    /// level check fails, each failing check posts message 12 with its own argument, so several
    /// messages can appear at once, and no request is sent.
    /// </summary>
    private void UpSword(GameObject gg)
    {
        if (curSword != null && curSword.CurLev < (int)ConfigMng.Instance.GetParaRef(944).val)
        {
            EquipmentInfo ei = new EquipmentInfo(curSword.ItemId, EquipmentBelongTo.PREVIEW);
            if (curSword.ItemNum > GameCenter.inventoryMng.GetNumberByType(ei.EID) || curSword.Price > GameCenter.curMainPlayer.actorInfo.GoldCount || curSword.CurLev>=curSword.MaxLev)
            {

                if (curSword.ItemNum > GameCenter.inventoryMng.GetNumberByType(ei.EID))
                {
                    EquipmentRef efr = ConfigMng.Instance.GetEquipmentRef(curSword.ItemId);
                    if (efr != null)
                    {
                        GameCenter.messageMng.AddClientMsg(12, new[] { efr.name });
                    }
                }
                if (curSword.Price > GameCenter.curMainPlayer.actorInfo.GoldCount)
                {
                    GameCenter.messageMng.AddClientMsg(12, new[] { "金币" });
                }
                if (curSword.CurLev>=curSword.MaxLev)
                {
                    GameCenter.messageMng.AddClientMsg(12, new[] { "角色等级" });
                }
                return;
            }
            // Spawns a copy of the effect template under effectParent with its panel and front
            // widget set, then destroys the copy after 1.3 seconds. The template itself also
            // receives these settings.
            if (upSwordEffect != null)
            {
                upSwordEffect.panel = GetComponent<UIPanelEx>();
                upSwordEffect.widgetInFrontOfMe = thisis;
                GameObject go = Instantiate(upSwordEffect.gameObject) as GameObject;
                UISortBehavior tmpSort = go.GetComponent<UISortBehavior>();
                tmpSort.panel = GetComponent<UIPanelEx>();
                tmpSort.widgetInFrontOfMe = thisis;
                go.transform.SetParent(effectParent, false);
                go.SetActive(true);

                Destroy(go, 1.3f);
            }
            // Sent whether or not an effect was spawned. The panel updates later through the
            // manager's refresh event.
            GameCenter.relicMng.C2S_RequireSwordUp();
        }
    }
}

/// <summary>
/// One row of the sword panel, showing a relic's name, icon and the attributes it grants at the
/// current sword level.
/// </summary>
public class NSwordPropItem : MonoBehaviour
{
    public UISprite pic;
    public UILabel relicName;
    public UILabel activeProp;
    public GameObject notGet;

    /// <summary>
    /// Instantiates the row prefab under parent while keeping its local layout. If the prefab lacks
    /// this component, one is added.
    /// </summary>
    public static NSwordPropItem CreateItem(Transform parent)
    {
        GameObject go = Instantiate(exResources.GetResource(ResourceType.GUI, "Relic/Single_shuxing") as GameObject) as GameObject;
        go.transform.SetParent(parent, false);
        NSwordPropItem nsItem = go.GetComponent<NSwordPropItem>();
        if (nsItem != null)
        {
            return nsItem;
        }
        else
        {
            return go.AddComponent<NSwordPropItem>();
        }
    }

    /// <summary>
    /// Updates only when all four references are assigned. notGet is reset on every call, so a
    /// reused row can switch between the obtained and unobtained states.
    /// </summary>
    public void SetDate(RelicInfo info)
    {
        if (pic != null && notGet != null && activeProp != null && relicName != null)
        {
            relicName.text = info.Name;
            notGet.SetActive(false);
            pic.spriteName = info.RelicIconName;
            if (info.ServerHasGot)
            {
                activeProp.gameObject.SetActive(true);
                for (int i = 0; i < info.actProp.Count; i++)
                {
                    // The first pass replaces the label text and later passes append lines to it.
                    // Each value is baseValue + growsValue × RubbishSwordLev, so base 20, growth 5
                    // and sword level 3 show +35.
                    activeProp.text = (i > 0 ? activeProp.text + "\n" : "") + ConfigMng.Instance.GetAttributeTypeName(info.actProp[i].tag) + "+" + (info.actProp[i].baseValue + info.actProp[i].growsValue * GameCenter.relicMng.RubbishSwordLev);
                }

            }
            else
            {
                activeProp.gameObject.SetActive(false);
                notGet.SetActive(true);
            }
        }
    }
}

/// <summary>
/// Shows a relic's configured picture in a texture widget.
/// </summary>
public class RelicEffectPic : MonoBehaviour
{
    public UITexture effectPic;
    /// <summary>
    /// Looks up the relic config by ID and loads its picture by name. If the texture is missing it
    /// logs an error, and if the widget or config row is absent it does nothing.
    /// </summary>
    public void EffectSetData(int _id)
    {
        if (effectPic != null)
        {
            RelicRef data = ConfigMng.Instance.GetRelicRef(_id);
            if (data != null)
            {
                Texture temp = exResources.GetResource(ResourceType.TEXTURE, data.relicPic) as Texture;
                if (temp != null)
                {
                    effectPic.mainTexture = temp;
                    temp = null;
                }
                else
                {
                    Debug.LogError("找不到名为" + data.relicPic + "的图片预制");
                }
            }
        }
    }
}
