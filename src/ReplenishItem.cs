/*
 * Fills the obtain box with sources for the given ids, keeping only those whose system and tab are
 * open for the player, or shows the recharge prompt.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReplenishItem : MonoBehaviour {
    public ObtainTipBox obtainTipbox;
    public RechangeTipBox rechangeTipBox;

    private List<SourceRef> sourceRefList = new List<SourceRef>();
    /// <summary>
    /// 添加补充提示
    /// </summary>
    public void AddReplenishTip(List<int> list)
    {
        // An empty list, or one whose first id is 0, leaves the obtain box untouched.
        if (list.Count > 0 && list[0] != 0)
        {

            this.sourceRefList.Clear();
            this.obtainTipbox.gameObject.SetActive(true);
            for (int i = 0; i < list.Count; i++)
            {
                SourceRef temp = ConfigMng.Instance.GetSourceRef(list[i]);
                if (temp != null && GameCenter.mainPlayerMng.IsOpenFun((FunctionType)temp.sysId, temp.tab))
                {
                    sourceRefList.Add(temp);
                }
            }
            obtainTipbox.FillSourceList(sourceRefList);
        }
    }

    public void TurnToRecharge()
    {
        this.rechangeTipBox.gameObject.SetActive(true);    
    }
}
