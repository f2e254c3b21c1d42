/*
 * Drives one row of a gift panel: it shows the row's threshold text, chooses which of three
 * buttons to show from the player's progress and the gift's picked flag, builds preview reward
 * icons, and wires the buttons' click handlers. The four public SetData methods run the same
 * steps. They differ in which text template they use (14 for the charge variants, 15 for the spend
 * variants), whether the go button is shown below the threshold, and whether it gets a click
 * handler. Reward data flows from gift_des.products into rewardList, which feeds the ItemUI icons
 * and is also passed to the manager's receive request. Icons are cached by index in itemsItemUI
 * and reused across calls.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class ChargeGiftItemUI : MonoBehaviour
{
    #region Member

    public UILabel diamondNum;

    /// <summary>
    /// Shown only by the charge variants while progress is still under the threshold; its click
    /// leaves this window for the recharge page.
    /// </summary>
    public GameObject goBtn;

    public GameObject receiveBtn;

    public GameObject hasBtn;

    public UIGrid itemGrid;

    /// <summary>
    /// Reads the manager's current value on every access instead of keeping a copy in this
    /// component.
    /// </summary>
    protected GiftRechargeInfo curGiftRechargeInfo
    {
        get
        {
            return GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
        }
    }

    /// <summary>
    /// Icon cache keyed by reward index 0..n-1. Keys are added in ascending order from 0, so they
    /// stay contiguous; HideItems relies on this.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    /// <summary>
    /// Rebuilt on each SetData call. The receive click handler reads this field when clicked, so it
    /// sends whatever the latest SetData call put here.
    /// </summary>
    private List<EquipmentInfo> rewardList = new List<EquipmentInfo>();
    #endregion

    #region Function

    /// <summary>
    /// Fills the row for a daily recharge gift; _dayCharge is compared against _info.starNum to
    /// decide which button appears.
    /// </summary>
    public void DayChargeSetData(gift_des _info, int _dayCharge)
    {
        if (diamondNum != null)
        {
            // Template 14 is shared with AllChargeSetData; its "#0#" placeholder is replaced by
            // the threshold, and the "[b]" prefix is NGUI markup that makes the label bold.
            TextReplaceConfigRef itemReplace = ConfigMng.Instance.GetTextReplaceConfigRef(14);

            if (itemReplace != null)
            {
                diamondNum.text = "[b]"+itemReplace.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }

        // Example: starNum 100 with _dayCharge 150 and picked 0 shows only the receive button;
        // with picked 1 it shows only hasBtn; with _dayCharge 80 it shows only goBtn.
        if (_dayCharge >= _info.starNum)
        {
            // picked is tested only against 0 and 1; any other value while the threshold is met
            // leaves all three buttons in their previous state.
            if (_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }

                if(hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(true);
            }

            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }
            if(hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        // Clearing first keeps the list from growing when the same row is filled again.
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            // Each product becomes a preview-only EquipmentInfo; the id and count are cast to int
            // for its constructor.
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo linfo = rewardList[i];
            // An icon is created and filled only the first time an index appears. An index that is
            // already cached is not filled again here, so a later call with different products
            // leaves that icon's contents as they were.
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform);

                item.FillInfo(linfo);

                itemsItemUI.Add(i, item);
            }
            if (itemGrid != null)
            {
                // Runs once per reward inside the loop, so the grid is laid out again after each
                // icon is checked.
                itemGrid.Reposition();
            }
        }

        // Assigning onClick with = replaces any earlier handler, so calling SetData again on the
        // same row does not stack duplicate handlers.
        UIEventListener.Get(goBtn.gameObject).onClick = delegate (GameObject go)
        {
            // The gift window is released first, then recorded through SetNextWndType, and only
            // then is the recharge page opened.
            GameCenter.uIMng.ReleaseGUI(GUIType.CHARGEGIFTWND);

            InventoryUtility.SetNextWndType(GUIType.CHARGEGIFTWND, SubGUIType.NONE);

            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
        };

        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate(GameObject go)
        {
            // _info is captured by the closure, so the type and threshold sent are those of the
            // most recent call that assigned this handler.
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
        };
    }


    /// <summary>
    /// Same flow as DayChargeSetData but for daily spending, with template 15. Below the threshold
    /// it hides every button, goBtn included, and it does not assign a goBtn click handler.
    /// </summary>
    public void DaySpendSetData(gift_des _info, int _daySpend)
    {
        if (diamondNum != null)
        {
            TextReplaceConfigRef itemReplace = ConfigMng.Instance.GetTextReplaceConfigRef(15);

            if (itemReplace != null)
            {
                diamondNum.text = "[b]" + itemReplace.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }

        // With starNum 200 and _daySpend 120, all three buttons end up inactive, so the row shows
        // no action.
        if (_daySpend >= _info.starNum)
        {

            if (_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }

                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(false);
            }

            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }

            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        // The reward list and icon steps match the charge variant exactly.
        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo linfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform);

                item.FillInfo(linfo);

                itemsItemUI.Add(i, item);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate (GameObject go)
        {
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
        };
    }


    /// <summary>
    /// Same as DayChargeSetData except that progress is the cumulative recharge total in
    /// _allCharge; it also uses template 14 and keeps the go button and its recharge shortcut.
    /// </summary>
    public void AllChargeSetData(gift_des _info, int _allCharge)
    {
        if (diamondNum != null)
        {
            TextReplaceConfigRef itemReplace = ConfigMng.Instance.GetTextReplaceConfigRef(14);

            if (itemReplace != null)
            {
                diamondNum.text = "[b]" + itemReplace.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }

        // Example: a cumulative total of 500 against starNum 500 passes, because the comparison is
        // >=.
        if (_allCharge >= _info.starNum)
        {
            if (_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }

                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(true);
            }

            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }

            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo linfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform);

                item.FillInfo(linfo);

                itemsItemUI.Add(i, item);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // Same navigation as the daily charge row: release the gift window, record it as the next
        // window, then switch to the recharge subpage.
        UIEventListener.Get(goBtn.gameObject).onClick = delegate (GameObject go)
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.CHARGEGIFTWND);

            InventoryUtility.SetNextWndType(GUIType.CHARGEGIFTWND, SubGUIType.NONE);

            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
        };

        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate (GameObject go)
        {
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
        };
    }


    /// <summary>
    /// The cumulative counterpart of DaySpendSetData. It uses template 15, hides all buttons below
    /// the threshold, and wires only the receive button.
    /// </summary>
    public void AllSpendSetData(gift_des _info, int _allSpend)
    {
        if (diamondNum != null)
        {
            TextReplaceConfigRef itemReplace = ConfigMng.Instance.GetTextReplaceConfigRef(15);

            if (itemReplace != null)
            {
                diamondNum.text = "[b]" + itemReplace.textReplace.Replace("#0#", _info.starNum.ToString());
            }
        }

        // Equal spend counts as reached; otherwise all three buttons are set inactive below.
        if (_allSpend >= _info.starNum)
        {

            if (_info.picked == 0)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }

                if (hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
            }
            else if (_info.picked == 1)
            {
                if (goBtn != null)
                {
                    goBtn.SetActive(false);
                }

                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }

                if (hasBtn != null)
                {
                    hasBtn.SetActive(true);
                }
            }
        }
        else
        {
            if (goBtn != null)
            {
                goBtn.SetActive(false);
            }

            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }

            if (hasBtn != null)
            {
                hasBtn.SetActive(false);
            }
        }

        rewardList.Clear();
        for (int i = 0; i < _info.products.Count; i++)
        {
            rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo linfo = rewardList[i];
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI item = ItemUI.CreatNew(itemGrid.transform);

                item.FillInfo(linfo);

                itemsItemUI.Add(i, item);
            }
            if (itemGrid != null)
            {
                itemGrid.Reposition();
            }
        }

        // The shared rewardList field is passed to the request, so the manager receives the icons'
        // source data for this row.
        UIEventListener.Get(receiveBtn.gameObject).onClick = delegate (GameObject go)
        {
            GameCenter.rechargeRewardMng.C2S_RequestReceiveGiftReward((int)_info.type, (int)_info.starNum, rewardList);
        };
    }

    /// <summary>
    /// Deactivates each cached icon by indexing 0..Count-1. The entries stay in the dictionary, so
    /// the next SetData call does not create them again.
    /// </summary>
    private void HideItems()
    {
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            // A null check covers icons whose entry holds no instance.
            if (itemsItemUI[i] != null)
            {
                itemsItemUI[i].gameObject.SetActive(false);
            }
        }
    }
    #endregion
}
