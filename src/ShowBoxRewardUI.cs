/*
 * Shows the items from the inventory's random chest list in a reward popup on the cover layer. The
 * static rewardType, read when the window is enabled, decides what the button does. Random chest
 * rewards just close the popup. Search treasure rewards close it and return to the search treasure
 * window unless the adventure has ended, and the button label updates when the server sends
 * adventure info.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShowBoxRewardUI : GUIBase
{
    /// <summary>
    /// This is static and read in OnEnable, so callers set it before opening; nothing here resets
    /// it, so it carries over to later openings.
    /// </summary>
    public static ShowBoxRewardType rewardType = ShowBoxRewardType.None;

    public enum ShowBoxRewardType
    {
        None = 0,
        RandomChest = 1,
        SearchTreasure = 2,
    }

    public ItemUIContainer container;
    public UIButton btn;
    public UILabel btnLabel;

    public GameObject effect;

    private void Awake()
    {
        this.mutualExclusion = false;
        this.layer = GUIZLayer.COVER;
        this.gameObject.transform.localPosition = new Vector3(-11, 57, -40);
    }

    void OnEnable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem += GetItemDetailData;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent += RefreshAlongServer;
        ShowBoxReward();
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnUpdateDetailItem -= GetItemDetailData;
        GameCenter.searchTreasureMng.UpdataSearchTreasureInfoEvent -= RefreshAlongServer;
    }

    protected void GetItemDetailData(EquipmentInfo _info)
    {
        container.SelectItemUI.GetItemDetailData(_info);
    }

    public void ShowBoxReward()
    {
        switch (rewardType)
        {
            // None falls through to the random chest case, so an unset type behaves as a random
            // chest reward.
            case ShowBoxRewardType.None:
            case ShowBoxRewardType.RandomChest:
                // 随机购箱奖励
                ShowBoxRewardWithRandomChest();
                TextReplaceConfigRef t = ConfigMng.Instance.GetTextReplaceConfigRef(20);
                if (t != null)
                {
                    btnLabel.text = t.textReplace;
                }
                

                UIEventListener.Get(btn.gameObject).onClick = CloseThisUI;
                break;

            case ShowBoxRewardType.SearchTreasure:
                // 探险宝箱奖励
                ShowBoxRewardWithSearchTreature();
                UIEventListener.Get(btn.gameObject).onClick = GotoSearchTreasureWnd;
                break;
        }
    }

    public void CloseThisUI(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.RANDOMCHESTBOX);
    }

    public void ShowBoxRewardWithRandomChest()
    {
        List<EquipmentInfo> infoList = GameCenter.inventoryMng.randomChestList;

        if (infoList != null)
        {
            // Both reward types read the same randomChestList; a null list leaves the container
            // unchanged.
            container.RefreshItems(infoList, 5, infoList.Count);
        }
    }

    public void ShowBoxRewardWithSearchTreature()
    {
        List<EquipmentInfo> infoList = GameCenter.inventoryMng.randomChestList;
        if (infoList != null)
        {
            container.RefreshItems(infoList, 5, infoList.Count);
        }
    }

    // 根据服务器下发数据刷新UI
    protected void RefreshAlongServer()
    {
        TextReplaceConfigRef t = ConfigMng.Instance.GetTextReplaceConfigRef(20);
        TextReplaceConfigRef tt = ConfigMng.Instance.GetTextReplaceConfigRef(21);

        if (t != null && tt != null)
        {
            // Shows text entry 20 when the adventure has ended and entry 21 otherwise; the label
            // is left unchanged if either entry is missing.
            btnLabel.text = GameCenter.searchTreasureMng.curAdventureInfo.isEnd ? t.textReplace : tt.textReplace;
        }
    }

    public void GotoSearchTreasureWnd(GameObject _obj)
    {
        // The popup is released before switching, so it closes even when no window follows.
        GameCenter.uIMng.ReleaseGUI(GUIType.RANDOMCHESTBOX);
        // 如果探险还没结束
        if (!GameCenter.searchTreasureMng.curAdventureInfo.isEnd)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.SEARCHTREASURE);
        }
    }
}
