/*
 * Shows the toppk ranking list in pages of 20 rows, widening the shown range each time the player
 * drags the scroll view to its limit, up to five pages. Pool row i always shows entry i of the
 * ranking manager's toppkList. The template object serves as row 0, and clones are added under the
 * grid as needed. Each ranking list update refreshes the rows of the current page through the same
 * CreateAndRefresh path.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToppkRankUI : MonoBehaviour {
    public UIGrid singleGird;
    public GameObject singlePrfab;
    public UIButton closeBtn;
    public UIScrollView scrollView;

    private List<GameObject> itemList = new List<GameObject>();
    /// <summary>
    /// This is a 1-based page counter. It is reset to 1 on disable, so a reopened list starts from
    /// the first page again.
    /// </summary>
    private int curPage = 1;

    private void Awake() {
        if (singlePrfab != null) {
            itemList.Add(singlePrfab);
        }
    }

    private void OnEnable() {
        if (scrollView != null) {
            scrollView.ResetPosition();
        }
        if (closeBtn != null) {
            UIEventListener.Get(closeBtn.gameObject).onClick = (GameObject go) => { this.gameObject.SetActive(false); };
        }
        if (scrollView != null) {
            scrollView.onDragFinished -= OnDragFinished;
            scrollView.onDragFinished += OnDragFinished;
        }
        HideAllItem();
        CreateAndRefresh();
        GameCenter.rankingMng.OnToppkListUpdate += CreateAndRefresh;
    }

    private void OnDisable() {
        curPage = 1;
        GameCenter.rankingMng.OnToppkListUpdate -= CreateAndRefresh;
    }

    private void OnDragFinished() {
        Vector3 constraint = scrollView.panel.CalculateConstrainOffset(scrollView.bounds.min, scrollView.bounds.max);
        // A vertical constrain offset of at most 1 is taken as the drag having reached the end,
        // which loads the next page.
        if (constraint.y <= 1f) {
            if (curPage < 5) {
                curPage++;
                CreateAndRefresh();
            }
            else {
                Debug.Log("已到达最大数据！！！");
            }
        }
    }

    private void HideAllItem() {
        for (int i = 0; i < itemList.Count; i++) {
            if (itemList[i] != null) {
                itemList[i].SetActive(false);
            }
        }
    }

    public void CreateAndRefresh() {
        if (singleGird != null) {
            singleGird.maxPerLine = 100;
        }
        // Only indices of the current page are touched, and earlier pages stay as drawn. Page 2
        // covers entries 20 to 39, and indices past the end of toppkList are skipped.
        for (int i = (curPage - 1) * 20; i < curPage * 20; i++) {
            if (GameCenter.rankingMng.toppkList.Count > i) {
                GameObject singlePrefab = null;
                if (itemList.Count <= i) {
                    singlePrefab = UnityEngine.Object.Instantiate(singlePrfab) as GameObject;
                    singlePrefab.transform.parent = singleGird.transform;
                    singlePrefab.transform.localPosition = Vector3.zero;
                    singlePrefab.transform.localScale = Vector3.one;
                    itemList.Add(singlePrefab);
                }
                else {
                    singlePrefab = itemList[i];
                }
                if (singlePrefab != null) {
                    singlePrefab.SetActive(true);
                    ToppkRankSingleUI singleUi = singlePrefab.GetComponent<ToppkRankSingleUI>();
                    if (singleUi != null) {
                        singleUi.RefrshSingle(GameCenter.rankingMng.toppkList[i]);
                    }
                }
            }
        }
        if (singleGird != null) {
            singleGird.Reposition();
        }
    }
}
