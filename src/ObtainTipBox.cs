/*
 * Lists obtain sources by reusing pooled copies of a template row under a grid, cloning more only
 * when the list outgrows the pool. The whole box hides itself when any row jumps to its screen.
 */
using UnityEngine;
using System.Collections.Generic;
public class ObtainTipBox : MonoBehaviour {
    
    public GameObject closeBtn;
    public ObtainObject obtainSingle;
    public UIGrid grid;

    private List<ObtainObject> obtainList = new List<ObtainObject>();

	// Use this for initialization
	void Awake () {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = CloseThis;
        }
	}


    public void FillSourceList(List<SourceRef> sourceRefList)
    {
        // Hide every pooled row first so rows past the new list's length stay hidden.
        for (int i = 0; i < obtainList.Count; i++)
        {
            obtainList[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < sourceRefList.Count; i++)
        {
            if (obtainList.Count <= i)
            {
                GameObject go = GameObject.Instantiate(obtainSingle.gameObject) as GameObject;
                go.SetActive(true);
                ObtainObject os = go.GetComponent<ObtainObject>();
                go.transform.parent = grid.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                obtainList.Add(os);
            }
            obtainList[i].gameObject.SetActive(true);

            obtainList[i].FillSource(sourceRefList[i]);

            // Removing before adding keeps a reused row from holding CloseThis twice.
            obtainList[i].OnClick -= CloseThis;
            obtainList[i].OnClick += CloseThis;
        }

        // Makes the grid lay out the visible rows again.
        grid.repositionNow = true;
    }

    protected void CloseThis(GameObject obj)
    {
		this.gameObject.SetActive(false);
    }
}
