/*
 * Shows the chosen pet's skill slots and a grid of the skill books held in the bag, and lets the
 * player pick one book and ask the server to teach it to the pet. While the window is enabled,
 * Refresh runs on the pet manager's OnChosePet and OnReturnUse events, and OnInit resets the
 * selection and the first-refresh flag. Books are found by walking skill-book config ids 1 to 12
 * and checking bag counts. itemDic keeps one grid cell per config position. After each refresh the
 * pet's SkillIndex is compared with lastIndex to pick a client message and play effect84 on a
 * slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PetSkillWnd : SubWnd
{
    /// <summary>
    /// One rim per pet skill slot, indexed by a skill's id minus one, so slot id 1 is skillIcon[0].
    /// </summary>
    public PetSkillRim[] skillIcon;
    public ItemUI skillTemp;
    public UIGrid tempParent;
    public GameObject noSkillBook;
    public UILabel curSkillName;
    public UILabel curSkillProp;
    public GameObject compoundBtn;
    public GameObject absorbBtn;
    public GameObject effect83;
    public GameObject effect84;
    public GameObject pigWatch;
    public GameObject pigMess;
    private PetInfo curInfo;
    /// <summary>
    /// True until the first Refresh that finds a chosen pet. While it is true, that Refresh shows
    /// no learn message and no effect, so opening the window or switching pets stays quiet.
    /// </summary>
    private bool isFrist = true;
    /// <summary>
    /// Grid cells keyed by config position 0 to 11. The config id is key + 1, which is also stored
    /// in ItemUI.index.
    /// </summary>
    private Dictionary<int, ItemUI> itemDic = new Dictionary<int, ItemUI>();
    private List<uint> curPetBook = new List<uint>();
    /// <summary>
    /// 1-based position in SkillList of the last entry with a nonzero book, as of the previous
    /// Refresh. It is -1 after Init.
    /// </summary>
    private int lastIndex = -1;
    /// <summary>
    /// Config id (1 to 12) of the book selected in the grid, or -1 when none is selected.
    /// ClickAbsorb sends this value.
    /// </summary>
    private int curSkillID = -1;
    /// <summary>
    /// Both buttons are optional, but pigWatch must be assigned because it is used without a check.
    /// </summary>
    private void Awake()
    {
        if (compoundBtn != null)
        {
            UIEventListener.Get(compoundBtn).onClick += ClickCompound;
        }
        if (absorbBtn != null)
        {
            UIEventListener.Get(absorbBtn).onClick += ClickAbsorb;
        }
        UIEventListener.Get(pigWatch).onClick += PigClick;
    }

    /// <summary>
    /// Only opens the pigMess panel. Nothing in this class hides it again.
    /// </summary>
    private void PigClick(GameObject sdas)
    {
        if (!pigMess.activeSelf)
        {
            pigMess.SetActive(true);
        }
    }

    /// <summary>
    /// Subscribes before the first Init and Refresh, so later pet changes reach this window.
    /// OnDisable removes the same three handlers, so repeated enabling does not stack them.
    /// </summary>
    private void OnEnable()
    {
        GameCenter.petMng.OnChosePet += Refresh;
        GameCenter.petMng.OnReturnUse += Refresh;
        GameCenter.petMng.OnInit += Init;
        Init();
        Refresh();
    }

    /// <summary>
    /// Clears the selection, hides both effects and makes the next Refresh count as the first one.
    /// PetWnd.RefreshPetDetails raises OnInit before OnChosePet, so a pet switch resets this state
    /// before Refresh runs.
    /// </summary>
    private void Init()
    {
        if (effect83 != null)
        {
            effect83.SetActive(false);
        }
        if (effect84 != null)
        {
            effect84.SetActive(false);
        }
        if (curSkillName != null)
        {
            curSkillName.gameObject.SetActive(false);
        }
        curSkillID = -1;
        isFrist = true;
        lastIndex = -1;
    }
    private void OnDisable()
    {
        GameCenter.petMng.OnChosePet -= Refresh;
        GameCenter.petMng.OnReturnUse-=Refresh;
        GameCenter.petMng.OnInit-=Init;
    }
    /// <summary>
    /// Rebuilds the book grid from bag counts, then redraws the chosen pet's slots. For example, if
    /// only book configs 3 and 7 are in the bag, cells exist for keys 2 and 6, and k ends at 10.
    /// </summary>
    private void Refresh()
    {
        int k = 0;
        // The 12 matches the id range that GetBookforID accepts.
        for (int i = 0; i < 12; i++)
        {
            skillBookRef tempRef = ConfigMng.Instance.GetPetSkillRef(i + 1);
            EquipmentInfo tempInfo = new EquipmentInfo(tempRef.itemId, EquipmentBelongTo.PREVIEW);
            if (tempInfo != null)
            {
                if (GameCenter.inventoryMng.GetNumberByType(tempInfo.EID) > 0)
                {
                    if (!tempParent.gameObject.activeSelf)
                    {
                        tempParent.gameObject.SetActive(true);
                    }
                    if (skillTemp != null)
                    {
                        // New cells are created once per config position and later reused. Only
                        // their count label is updated.
                        if (!itemDic.ContainsKey(i))
                        {
                            GameObject tmp = (GameObject)Instantiate(skillTemp.gameObject);
                            tmp.transform.SetParent(tempParent.transform, false);
                            UIEventListener.Get(tmp).onClick += ClickChose;
                            ItemUI tempItem = tmp.GetComponent<ItemUI>();
                            if (tempItem != null)
                            {
                                tempItem.JustFillInfo(tempInfo, false);
                                tempItem.equip = tempInfo;
                                tempItem.index = i + 1;
                                tempItem.itemID = tempRef.itemId;
                                tempItem.strengthenLv.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(tempInfo.EID).ToString();
                                if (!tempItem.strengthenLv.gameObject.activeSelf)
                                {
                                    tempItem.strengthenLv.gameObject.SetActive(true);
                                }
                                tmp.gameObject.SetActive(true);
                                itemDic.Add(i, tempItem);
                                tmp = null;
                            }
                        }
                        else
                        {
                            // An existing cell is switched off and the selection cleared on every
                            // refresh, so the player must pick a book again after any pet or bag
                            // change.
                            ItemUI temp = itemDic[i];
                            UIToggle tempUI = temp.GetComponent<UIToggle>();
                            curSkillName.gameObject.SetActive(false);
                            tempUI.Set(false);
                            curSkillID = -1;
                            if (temp != null)
                            {
                                temp.strengthenLv.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(tempInfo.EID).ToString();
                            }
                        }
                    }
                }
                else
                {
                    // k counts the configs with no books in the bag. A cell that was shown before
                    // is unhooked from ClickChose and destroyed.
                    k++;
                    if (itemDic.ContainsKey(i))
                    {
                        UIEventListener.Get(itemDic[i].gameObject).onClick -= ClickChose;
                        Destroy(itemDic[i].gameObject);
                        itemDic.Remove(i);
                    }
                }
            }
            else
            {
                Debug.LogError("配置表错误!");
            }
        }
        // The empty-bag hint is shown only when none of the 12 book types are held.
        if (k >= 12)
        {
            tempParent.gameObject.SetActive(false);
        }
        noSkillBook.SetActive(k >= 12);
        tempParent.Reposition();
        // The slot section uses the pet manager's chosen pet. If none is chosen, the grid is still
        // rebuilt.
        curInfo = GameCenter.petMng.CurChosePet;
        if (curInfo != null)
        {
            // Learning is only offered for a pet that is active or in use. ClickAbsorb checks the
            // same thing.
            if (!curInfo.IsActive && !curInfo.IsUsing)
            {
                absorbBtn.SetActive(false);
            }
            else
            {
                absorbBtn.SetActive(true);
            }
            // All rims are cleared first, so slots whose book was removed do not keep old icons.
            for (int i = 0; i < skillIcon.Length; i++)
            {
                skillIcon[i].SetActive(RimColor.None, false);
            }
            if (!isFrist)
            {
                // SkillIndex is compared with lastIndex from the previous refresh. For example,
                // lastIndex 2 and SkillIndex 3 picks message 486, SkillIndex 1 picks 487, and -1
                // picks 488.
                if (curInfo.SkillIndex != -1)
                {
                    if (curInfo.SkillIndex > lastIndex)
                    {
                        GameCenter.messageMng.AddClientMsg(486);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(487);
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(488);
                }
                // SkillIndex is 1-based, so 3 plays effect84 on skillIcon[2]. Values outside
                // 1..skillIcon.Length play no effect.
                if (curInfo.SkillIndex > 0 && curInfo.SkillIndex <= skillIcon.Length)
                {
                    PlayGetSkillEffect(effect84, skillIcon[curInfo.SkillIndex - 1].transform);
                }
            }
            for (int i = 0; i < curInfo.SkillList.Count; i++)
            {
                // A book value of 0 leaves the slot empty. The book value is the skill-book config
                // id and picks both the rim color and the icon.
                if (skillIcon[curInfo.SkillList[i].id - 1] != null && curInfo.SkillList[i].book != 0)
                {
                    skillIcon[curInfo.SkillList[i].id - 1].SetActive(IndexToColor((int)curInfo.SkillList[i].book), true);

                    // These locals hide the fields with the same names. The out values go only
                    // into this slot's labels.
                    string curSkillName;
                    string curSkillProp;
                    skillIcon[curInfo.SkillList[i].id - 1].petSkillIcon.spriteName = GetBookforID((int)curInfo.SkillList[i].book, out curSkillName, out curSkillProp);
                    skillIcon[curInfo.SkillList[i].id - 1].skillName.text = curSkillName;
                    skillIcon[curInfo.SkillList[i].id - 1].skillProp.text = curSkillProp;
                }
            }
            // Scans the whole list, so lastIndex becomes the position of the last filled entry.
            // For example, books [4, 0, 9] give 3.
            for (int i = 0; i < curInfo.SkillList.Count; i++)
            {
                if (curInfo.SkillList[i].book != 0)
                {
                    lastIndex = i + 1;
                }
            }
            isFrist = false;
        }
        
    }
    /// <summary>
    /// Moves the effect to the slot, shows it, and hides it again after 1.1 seconds.
    /// </summary>
    private void PlayGetSkillEffect(GameObject gg, Transform parent)
    {
        gg.transform.position = parent.position;
        if (gg != null)
        {
            gg.SetActive(true);
        }
        StartCoroutine(HideEffect(gg));
    }
    IEnumerator HideEffect(GameObject arg)
    {
        yield return new WaitForSeconds(1.1f);
        if (arg != null)
        {
            arg.SetActive(false);
        }
    }
    /// <summary>
    /// Maps a book config id to a rim color: 1 to 4 is blue, 5 to 8 is purple, 9 and above is
    /// orange. For example, book 6 gives Purple.
    /// </summary>
    private RimColor IndexToColor(int index)
    {
        if (index < 5)
        {
            return RimColor.Bule;
        }
        else if (index < 9)
        {
            return RimColor.Purple;
        }
        return RimColor.Orange;
    }
    /// <summary>
    /// Returns the book's icon sprite name and fills its item name and property text from the
    /// skill-book config. For ids outside 1 to 12, all three values stay empty strings.
    /// </summary>
    private string GetBookforID(int id,out string skillName,out  string skillProp)
    {
        string str = string.Empty;
        skillName = string.Empty;
        skillProp = string.Empty;
        skillBookRef tempRef = null;
        EquipmentInfo tempInfo = null;
        if (id >= 1 && id <= 12)
        {
            tempRef = ConfigMng.Instance.GetPetSkillRef(id);
            tempInfo = new EquipmentInfo(tempRef.itemId, EquipmentBelongTo.PREVIEW);
            if (tempRef != null && tempInfo != null)
            {
                str = tempInfo.IconName;
                skillName = tempInfo.ItemName;
                for (int i = 0; i < ConfigMng.Instance.GetPetSkillRef(id).skillPropList.Count; i++)
                {
                    skillProp = (i > 0 ? skillProp + "\n" : string.Empty) + "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)ConfigMng.Instance.GetPetSkillRef(id).skillPropList[i].skillId) + " + " + ConfigMng.Instance.GetPetSkillRef(id).skillPropList[i].skillNum;
                }
            }
        }
        return str;
    }

    /// <summary>
    /// 点击选中技能书
    /// </summary>
    private void ClickChose(GameObject gg)
    {
        // Reads the toggle after NGUI has applied the click, so a false value means this click
        // deselected the cell.
        ItemUI temp = gg.GetComponent<ItemUI>();
        UIToggle toggle = gg.GetComponent<UIToggle>();
        if (toggle != null)
        {
            if (!toggle.value)
            {
                curSkillName.gameObject.SetActive(false);
                curSkillID = -1;
                return;
            }
            if (temp != null)
            {
                // index was set to config position + 1 when the cell was created, so it can be
                // passed straight to GetPetSkillRef and C2S_UseBooK.
                curSkillID = temp.index;
                if (curSkillID != -1)
                {
                    if (curSkillName != null)
                    {
                        curSkillName.gameObject.SetActive(true);
                        curSkillName.text = "[b]技能效果:";
                    }
                    if (curSkillProp != null)
                    {
                        for (int i = 0; i < ConfigMng.Instance.GetPetSkillRef(temp.index).skillPropList.Count; i++)
                        {
                            curSkillProp.text = (i > 0 ? curSkillProp.text + "\n" : string.Empty) + "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)ConfigMng.Instance.GetPetSkillRef(temp.index).skillPropList[i].skillId) + " + " + ConfigMng.Instance.GetPetSkillRef(temp.index).skillPropList[i].skillNum;
                        }
                    }
                }
            }
            else
            {
                Debug.LogError("error");
            }
        }
    }
    /// <summary>
    /// Closes the pet window and opens the backpack with the recycle window on the synthesis tab,
    /// where books are made. It then raises OnBackpackUpdate so the listeners redraw with current
    /// bag contents.
    /// </summary>
    private void ClickCompound(GameObject go)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.PET);
        GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK, GUIType.NONE);
        GameCenter.uIMng.ReleaseGUI(GUIType.MAINPLAYER_EQUIPMENT);
        GameCenter.uIMng.SwitchToUI(GUIType.RECYCLE, GUIType.BACKPACK);
        GameCenter.uIMng.SwitchToSubUI(SubGUIType.SYNTHESIS, GUIType.NONE);
        if (GameCenter.inventoryMng.OnBackpackUpdate != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate();
        }
    }

    /// <summary>
    /// Sends a learn request only when a book is selected and the chosen pet is active or in use.
    /// With no selection, message 485 is shown. A selection with no chosen pet does nothing.
    /// </summary>
    private void ClickAbsorb(GameObject go)
    {
        if (curSkillID != -1 && curInfo != null )
        {
            if ((curInfo.IsActive || curInfo.IsUsing))
            {                
                GameCenter.petMng.C2S_UseBooK(curInfo, curSkillID);
            }
        }
        else if (curSkillID == -1)
        {
            GameCenter.messageMng.AddClientMsg(485);
        }
    }

}
