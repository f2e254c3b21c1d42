/*
 * Guild wages window. It previews the rewards from the drop set named by parameter 903, filtered
 * to the main player's profession, and lets the player send the amount shown in donateVal. Sending
 * only happens when donateVal is set and the guild manager reports that wages have not yet been
 * sent; the window then closes. The close and cancel buttons both release the window. Refresh runs
 * on open and rebuilds the reward list before adding widgets to the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildWagesWnd : GUIBase
{
    public UIGrid grid;
    public GameObject clostBtn;
    public GameObject canSendBtn;
    public GameObject cancleBtn;
    public UILabel donateVal;

    /// <summary>
    /// Maps a reward index to its item widget; entries persist across refreshes.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Cleared and refilled from the drop config on every Refresh.
    /// </summary>
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (clostBtn != null)
        {
            UIEventListener.Get(clostBtn.gameObject).onClick = ClickClose;
        }
        if (canSendBtn != null)
        {
            UIEventListener.Get(canSendBtn.gameObject).onClick = ClickSend;
        }
        if (cancleBtn != null)
        {
            UIEventListener.Get(cancleBtn.gameObject).onClick = ClickClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    private void ClickClose(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDWAGES);
    }

    private void ClickSend(GameObject _obj)
    {
        if (null != donateVal && false == GameCenter.guildMng.HasSendWages)
        {
            // The amount is parsed from the label text; int.Parse throws a FormatException if that
            // text is not a whole number.
            GameCenter.guildMng.C2S_RequestSendHowmuchWages(int.Parse(donateVal.text));
            GameCenter.uIMng.ReleaseGUI(GUIType.GUILDWAGES);
        }
    }

    private void ClickCancle(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDWAGES);
    }

    private void Refresh()
    {
        rewardList.Clear();
        // The val of this parameter is used as a drop id for the drop table lookup.
        ParaConfigRef reward = ConfigMng.Instance.GetParaRef(903);
        if (null != reward)
        {
            List<DropContentRef> dropRefList = ConfigMng.Instance.GetDropItemListByDropId((int)reward.val);
            List<DropContentRef> dropList = null;
            if (null != dropRefList)
            {
                dropList = dropRefList.FindAll(temp =>
                    {
                        // An entry is kept only if its first needed profession is the player's or
                        // 0; entries with an empty list are dropped. E.g. [0] is kept for every
                        // profession, while [2] is kept only for profession 2.
                        return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0);
                    });
            }
            else
            {
                UnityEngine.Debug.LogError("掉落表中找不到：" + (int)reward.val +" 的掉落id配置。");
            }

            if (null != dropList)
            {
                for (int i = 0; i < dropList.Count; i++)
                {
                    int itemId = dropList[i].rewardItemId;
                    int itemNum = dropList[i].rewardNum;
                    rewardList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW));
                }
            }
        }

        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo equip = rewardList[i];
            // Only indexes without a widget get a new one filled, so an existing slot keeps the
            // item it was first filled with.
            if (!itemsItemUI.ContainsKey(i))
            {
                ItemUI itemui = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                itemui.FillInfo(equip);
                itemsItemUI.Add(i, itemui);
            }

            if (null != grid)
            {
                // Reposition lays out the grid's children again, and it runs once for each reward.
                grid.Reposition();
            }
        }
    }
}
