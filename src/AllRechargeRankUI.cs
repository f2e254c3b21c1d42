/*
 * Fills one row of a recharge ranking with a rank, an amount and a name, plus two reward strips
 * built from the row's items and itemsAll lists. BagSetData turns each item entry into a preview
 * EquipmentInfo, then reuses cached ItemUI cells keyed by position. It creates cells only for
 * indexes not seen before and hides any cell whose index is past the new list length. The two
 * strips go through the same steps with separate caches and grids, so a later call with a shorter
 * list shrinks the display without destroying objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class AllRechargeRankUI : MonoBehaviour {
    public UILabel rankLab;
    public UILabel moneyLab;
    public UILabel nameLab;
    public UIGrid itemGrid;
    public UIGrid itemGridAll;
    /// <summary>
    /// Reward cells keyed by their position in rewardList; entries are never removed, so the
    /// dictionary holds as many cells as the largest reward count shown so far.
    /// </summary>
    private Dictionary<int, ItemUI> itemui = new Dictionary<int, ItemUI>();//奖励物品
    private List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// Same caching for the second strip, filled from itemsAll under itemGridAll.
    /// </summary>
    private Dictionary<int, ItemUI> itemuiAll = new Dictionary<int, ItemUI>();//奖励物品
    private List<EquipmentInfo> rewardListAll = new List<EquipmentInfo>();

    /// <summary>
    /// A null info leaves every label and both strips unchanged.
    /// </summary>
    public void BagSetData(AllRechargeRankData info) {
        if(info != null) {
            if(rankLab != null) {
                rankLab.text = info.rank;
            }
            if(moneyLab != null) {
                moneyLab.text = info.money.ToString();
            }
            if(nameLab != null) {
                nameLab.text = info.roleName;
                // Rows with indexId above 10 hide the name label: indexId 11 hides it, indexId 10
                // shows it.
                if(info.indexId > 10) {
                    nameLab.gameObject.SetActive(false);
                }
                else {
                    nameLab.gameObject.SetActive(true);
                }
            }


            rewardList.Clear();
            for(int i = 0; i < info.items.Count; i++) {
                rewardList.Add(new EquipmentInfo(info.items[i].eid, info.items[i].count, EquipmentBelongTo.PREVIEW));
            }
            // Leftover cells are hidden first: with 5 cached cells and 3 rewards, cells 3 and 4
            // are deactivated, and cells 0 to 2 are refilled below.
            foreach(KeyValuePair<int, ItemUI> kv in itemui) {
                if(kv.Key >= rewardList.Count) {
                    kv.Value.gameObject.SetActive(false);
                }
            }
            for(int i = 0; i < rewardList.Count; i++) {
                EquipmentInfo items = rewardList[i];
                // A cell is created the first time its index is needed and then kept for later
                // calls.
                if(!itemui.ContainsKey(i)) {
                    ItemUI thigGrow = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one,true);
                    itemui.Add(i, thigGrow);
                }
                itemui[i].FillInfo(items);
                itemui[i].gameObject.SetActive(true);

                if(itemGrid != null) {
                    itemGrid.Reposition();
                }
            }

            rewardListAll.Clear();
            for(int i = 0; i < info.itemsAll.Count; i++) {
                rewardListAll.Add(new EquipmentInfo(info.itemsAll[i].eid, info.itemsAll[i].count, EquipmentBelongTo.PREVIEW));

            }

            foreach(KeyValuePair<int, ItemUI> kv in itemuiAll) {
                if(kv.Key >= rewardListAll.Count) {
                    kv.Value.gameObject.SetActive(false);
                }
            }
            for(int i = 0; i < rewardListAll.Count; i++) {
                EquipmentInfo items = rewardListAll[i];
                if(!itemuiAll.ContainsKey(i)) {
                    ItemUI thigGrow = ItemUI.CreatNew(itemGridAll.transform, Vector3.zero, Vector3.one,true);
                    itemuiAll.Add(i, thigGrow);
                }
                itemuiAll[i].FillInfo(items);
                itemuiAll[i].gameObject.SetActive(true);

                if(itemGridAll != null) {
                    itemGridAll.Reposition();
                }
            }
        }
    }
}
