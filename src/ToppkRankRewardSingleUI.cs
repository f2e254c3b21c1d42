/*
 * Fills one rank-reward row by showing the row's description text and laying out one item icon per
 * drop entry of the row's reward drop id. Icons are pooled in itemList. The first slot is the
 * template object itself, so the template is reused as the first icon. Extra copies are cloned
 * under the grid only when the drop list is longer than the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToppkRankRewardSingleUI : MonoBehaviour {
    public UILabel rankLabel;
    public UIGrid rewardGird;
    public GameObject singlePrefab;

    private List<GameObject> itemList = new List<GameObject>();

    private void Awake() {
        if (singlePrefab != null) {
            singlePrefab.SetActive(false);
            itemList.Add(singlePrefab);
        }
    }

    /// <summary>
    /// Null data leaves the row unchanged. Example: a drop list of three entries with a pool of one
    /// reuses the template for entry 0 and clones two copies for entries 1 and 2.
    /// </summary>
    public void Refresh(HighLadderRankRewardRef _data) {
        if (_data != null) {
            if (rankLabel != null) {
                rankLabel.text = _data.des;
            }
            List<DropContentRef> dropList = ConfigMng.Instance.GetDropItemListByDropId(_data.reward);
            if (rewardGird != null) {
                // Setting the per-line count to the number of drop entries keeps every icon of
                // this row on one line.
                rewardGird.maxPerLine = dropList.Count;
            }
            for (int i = 0; i < dropList.Count; i++) {
                DropContentRef singleData = dropList[i];
                if (singleData != null) {
                    GameObject singleGo = null;
                    if (itemList.Count <= i) {
                        singleGo = UnityEngine.Object.Instantiate(singlePrefab) as GameObject;
                        singleGo.transform.parent = rewardGird.transform;
                        singleGo.transform.localPosition = Vector3.zero;
                        singleGo.transform.localScale = Vector3.one;
                        itemList.Add(singleGo);
                    }
                    else {
                        singleGo = itemList[i];
                    }
                    if (singleGo != null) {
                        singleGo.SetActive(true);
                        ItemUI itemUi = singleGo.GetComponent<ItemUI>();
                        if (itemUi != null) {
                            EquipmentInfo equipInfo = new EquipmentInfo(singleData.rewardItemId, singleData.rewardNum, EquipmentBelongTo.PREVIEW);
                            if (equipInfo != null) {
                                itemUi.FillInfo(equipInfo);
                            }
                        }
                    }
                }
            }
            if (rewardGird != null) {
                rewardGird.Reposition();
            }
        }
    }
}
