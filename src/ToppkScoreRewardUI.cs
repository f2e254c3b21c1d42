/*
 * Drives the score-reward panel. On enable it shows the player's current tier label, makes sure
 * there is a row per entry of the score reward table, and hands each row its HighLadderRewardRef.
 * The table is fetched once in Awake with argument 1 and read with 1-based keys, so pool slot i
 * shows key i+1. ToppkScoreRewardSingleUI then fills each row and handles its claim button.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToppkScoreRewardUI : MonoBehaviour {
    public UILabel myScoreLabel;
    public UIButton closeBtn;
    public GameObject prefabGo;
    public UIGrid itemGird;
    public UIScrollView scrollView;

    private List<GameObject> itemList = new List<GameObject>();
    FDictionary scoreDic = new FDictionary();

    private void Awake() {
        if (prefabGo != null) {
            itemList.Clear();
            itemList.Add(prefabGo);
        }
        scoreDic = ConfigMng.Instance.GetToppkScoreRewardRefTable(1);
    }

    private void OnEnable() {
        if (scrollView != null) {
            scrollView.ResetPosition();
        }
        if (closeBtn != null) {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => { this.gameObject.SetActive(false); };
        }
        HideAllItem();
        CreateAndRefresh();
    }

    private void HideAllItem() {
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i] != null) {
                itemList[i].SetActive(false);
            }
        }
    }

    public void CreateAndRefresh() {
        if (GameCenter.toppkMng.toppkData != null) {
            // The tier is looked up from the player's MyScore. Without toppkData or a matching
            // tier, the label keeps its old text.
            TopsscoreRef rankRef = ConfigMng.Instance.GetToppkRef(GameCenter.toppkMng.toppkData.MyScore);
            if (rankRef != null && myScoreLabel != null) {
                myScoreLabel.text = rankRef.label;
            }
        }
        if (itemGird != null) {
            itemGird.maxPerLine = scoreDic.Count;
        }
        for (int i = 0; i < scoreDic.Count; i++) {
            // Only missing slots whose key holds a HighLadderRewardRef get a clone; existing rows,
            // including the template at slot 0, are reused.
            if (itemList.Count <= i) {
                HighLadderRewardRef rankRef = null;
                if (scoreDic.ContainsKey(i + 1)) {
                    rankRef = scoreDic[i + 1] as HighLadderRewardRef;
                }
                if (rankRef != null) {
                    GameObject singlePrefab = UnityEngine.Object.Instantiate(prefabGo) as GameObject;
                    singlePrefab.transform.parent = itemGird.transform;
                    singlePrefab.transform.localPosition = Vector3.zero;
                    singlePrefab.transform.localScale = Vector3.one;
                    itemList.Add(singlePrefab);
                }
            }
        }
        // All pooled rows are shown and refreshed before the grid repositions. A slot without a
        // matching key passes null, which leaves that row's content unchanged.
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i] != null) {
                itemList[i].SetActive(true);
                ToppkScoreRewardSingleUI singleUi = itemList[i].GetComponent<ToppkScoreRewardSingleUI>();
                if (singleUi != null) {
                    HighLadderRewardRef rankRef = null;
                    if (scoreDic.ContainsKey(i + 1)) {
                        rankRef = scoreDic[i + 1] as HighLadderRewardRef;
                    }
                    singleUi.Refresh(rankRef);
                }
            }
        }
        if (itemGird != null) {
            itemGird.Reposition();
        }
    }
}
