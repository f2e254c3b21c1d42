/*
 * Fills one score-reward row and drives its claim button. Refresh(data) stores the row's
 * HighLadderRewardRef, updates the claim state, then lays out the reward drop icons from a pool
 * whose first slot is the template. The parameterless Refresh reads the claim status for the
 * stored id from the toppk manager's rewardDic and compares it with the player's MaxScore. It also
 * runs on every reward update while the row is enabled. Clicking the button sends a claim request
 * for the stored id.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToppkScoreRewardSingleUI : MonoBehaviour {
    public UILabel scoreLabel;
    public UIGrid itemGird;
    public GameObject itemPrefab;
    public UIButton getRewardBtn;
    public UISprite spGet;

    /// <summary>
    /// Set by Refresh(data). The click handler and the parameterless Refresh both read it.
    /// </summary>
    private HighLadderRewardRef curClickData;
    private List<GameObject> itemList = new List<GameObject>();

    private void Awake() {
        if (itemPrefab != null) {
            itemPrefab.SetActive(false);
            itemList.Add(itemPrefab);
        }
    }

    private void OnEnable() {
        GameCenter.toppkMng.OnToppkRewardUpdate += Refresh;
        if (getRewardBtn != null) {
            UIEventListener.Get(getRewardBtn.gameObject).onClick = (GameObject go) => {
                // Uses the id stored by the latest Refresh(data).
                GameCenter.toppkMng.C2S_GetToppkReward(curClickData.id);
            };
        }
    }

    private void OnDisable() {
        GameCenter.toppkMng.OnToppkRewardUpdate -= Refresh;
    }

    private void Refresh() {
        if (curClickData != null) {
            // Status 0 shows the button and status 1 shows the claimed sprite. Any other value
            // hides both, and an id missing from rewardDic leaves them as they were.
            if (GameCenter.toppkMng.rewardDic.ContainsKey(curClickData.id)) {
                if (getRewardBtn != null) {
                    getRewardBtn.gameObject.SetActive(GameCenter.toppkMng.rewardDic[curClickData.id] == 0);
                }
                if (spGet != null) {
                    spGet.gameObject.SetActive(GameCenter.toppkMng.rewardDic[curClickData.id] == 1);
                }
            }
            UISpriteEx grayEx = getRewardBtn.GetComponentInChildren<UISpriteEx>();
            if (grayEx != null) {
                if (GameCenter.toppkMng.toppkData != null) {
                    // The button is gray and its collider off while fragments exceeds MaxScore.
                    // Example: fragments 500 with MaxScore 480 makes it gray and unclickable,
                    // while MaxScore 500 enables it.
                    if (curClickData.fragments <= GameCenter.toppkMng.toppkData.MaxScore) {
                        grayEx.IsGray = UISpriteEx.ColorGray.normal;
                    }
                    else {
                        grayEx.IsGray = UISpriteEx.ColorGray.Gray;
                    }
                }
            }
            if (getRewardBtn != null) {
                BoxCollider col = getRewardBtn.GetComponent<BoxCollider>();
                if (col != null && GameCenter.toppkMng.toppkData != null) {
                    col.enabled = curClickData.fragments <= GameCenter.toppkMng.toppkData.MaxScore;
                }
            }
        }
    }

    /// <summary>
    /// Null data keeps the previous row content and claim state.
    /// </summary>
    public void Refresh(HighLadderRewardRef _data) {
        if (_data != null) {
            curClickData = _data;
            Refresh();
            if (scoreLabel != null) {
                scoreLabel.text = _data.des;
            }
            List<DropContentRef> dropList = ConfigMng.Instance.GetDropItemListByDropId(_data.reward);
            if (itemGird != null) {
                // One line per drop entry keeps all reward icons of this row in a single line.
                itemGird.maxPerLine = dropList.Count;
            }
            for (int i = 0; i < dropList.Count; i++) {
                DropContentRef singleData = dropList[i];
                if (singleData != null) {
                    GameObject singleGo = null;
                    if (itemList.Count <= i) {
                        singleGo = UnityEngine.Object.Instantiate(itemPrefab) as GameObject;
                        singleGo.transform.parent = itemGird.transform;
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
            if (itemGird != null) {
                itemGird.Reposition();
            }
        }
    }


}
