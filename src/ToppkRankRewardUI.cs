/*
 * Drives the rank-reward panel. It loads the rank reward table once, then on each enable hides
 * every pooled row, makes sure there is a row per table entry, and hands each row its
 * HighLadderRankRewardRef for ToppkRankRewardSingleUI to fill. The table is read with 1-based
 * keys, so pool slot i shows key i+1. While enabled, the panel also listens for toppk score
 * updates to show the player's rank and restart the reward countdown.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToppkRankRewardUI : MonoBehaviour {
    public UILabel myRank;
    public UITimer timer;
    public UIButton closeBtn;
    public GameObject prefabGo;
    public UIScrollView scorll;
    public UIGrid gird;

    private List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// Filled in Awake and not reloaded on later enables.
    /// </summary>
    FDictionary rankRewardDic = new FDictionary();

    private void Awake() {
        if (prefabGo != null) {
            itemList.Clear();
            itemList.Add(prefabGo);
        }
        rankRewardDic = ConfigMng.Instance.GetToppkRankRewardRefTable();
    }

    private void OnEnable() {
        if (scorll != null) {
            scorll.ResetPosition();
        }
        if (closeBtn != null) {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => { this.gameObject.SetActive(false); };
        }
        HideAllItem();
        CreateAndRefresh();
        // Removing before adding keeps a single subscription across repeated enables; the rank
        // label and timer change only when this event fires.
        GameCenter.toppkMng.OnToppkScoreUpdate -= RefreshTime;
        GameCenter.toppkMng.OnToppkScoreUpdate += RefreshTime;
    }

    private void OnDisable() {
        GameCenter.toppkMng.OnToppkScoreUpdate -= RefreshTime;
    }

    private void HideAllItem() {
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i] != null) {
                itemList[i].SetActive(false);
            }
        }
    }

    private void RefreshTime() {
        if (GameCenter.toppkMng.toppkData != null) {
            if (myRank != null) {
                myRank.text = GameCenter.toppkMng.toppkData.MyRank.ToString();
            }
            if (timer != null) {
                timer.StartIntervalTimer(GameCenter.toppkMng.toppkData.RewardTime);
            }
        }
    }

    /// <summary>
    /// A clone is made only for a slot not yet in the pool, and only when key i+1 holds a
    /// HighLadderRankRewardRef. Example: with three entries and the template as slot 0, clones are
    /// added for slots 1 and 2 (keys 2 and 3).
    /// </summary>
    public void CreateAndRefresh() {
        if (gird != null) {
            gird.maxPerLine = rankRewardDic.Count;
        }
        for (int i = 0; i < rankRewardDic.Count; i++) {
            if (itemList.Count <= i) {
                HighLadderRankRewardRef rankRef = null;
                if (rankRewardDic.ContainsKey(i + 1)) {
                    rankRef = rankRewardDic[i + 1] as HighLadderRankRewardRef;
                }
                if (rankRef != null) {
                    GameObject singlePrefab = UnityEngine.Object.Instantiate(prefabGo) as GameObject;
                    singlePrefab.transform.parent = gird.transform;
                    singlePrefab.transform.localPosition = Vector3.zero;
                    singlePrefab.transform.localScale = Vector3.one;
                    itemList.Add(singlePrefab);
                }
            }
        }
        if (gird != null) {
            gird.Reposition();
        }
        // Every pooled row is reactivated and refreshed; a slot with no matching key passes null,
        // which that row's Refresh ignores.
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i] != null) {
                itemList[i].SetActive(true);
                ToppkRankRewardSingleUI singleUi = itemList[i].GetComponent<ToppkRankRewardSingleUI>();
                HighLadderRankRewardRef rankRef = null;
                if (rankRewardDic.ContainsKey(i + 1)) {
                    rankRef = rankRewardDic[i + 1] as HighLadderRankRewardRef;
                }
                if (singleUi != null) {
                    singleUi.Refresh(rankRef);
                }
            }
        }
    }
}
