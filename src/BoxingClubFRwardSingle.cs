/*
 * Fills one first-clear reward row for a tower config. FillInfo hides the item slots, shows the
 * box name, then picks one of three buttons from the player's reward status and fills up to four
 * preview items from the config's drop list. The claim button carries the tower id in its listener
 * parameter, which OnClickPick reads back to send the claim request. The row reads shared state
 * from the boxing club and player managers, so it must be filled after that data has arrived.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxingClubFRwardSingle : MonoBehaviour
{
    private const int MAX_ITEM_NUM = 4;

    public UILabel labelNumLabel;
    public GameObject canPickBtn;
    public GameObject pickedBtn;
    public GameObject cantPickBtn;
    /// <summary>
    /// ResetPanel and UpdateItems index all four slots, so each one must be assigned.
    /// </summary>
    public ItemUI[] itemUIs = new ItemUI[MAX_ITEM_NUM];

    void Awake()
    {
        UIEventListener.Get(canPickBtn).onClick = OnClickPick;
    }

    public void FillInfo(BoxingClubRef _cfg)
    {
        ResetPanel();
        labelNumLabel.text = _cfg.boxName;
        UpdateBtnState(_cfg);
        UpdateItems(_cfg);
    }

    /// <summary>
    /// Status 1 shows the claimable button, 0 shows the claimed one, and a tower with no reward
    /// entry shows the locked one. Any other status logs a warning and leaves the buttons
    /// unchanged, as missing club data does.
    /// </summary>
    private void UpdateBtnState(BoxingClubRef _cfg)
    {
        BoxingClubInfo info = GameCenter.boxingClubMng.BoxClubInfo;
        if (info == null)
        {
            return;
        }
        if (info.HaveReward(_cfg.id))
        {
            int state = info.GetRewardStat(_cfg.id);
            if (state == 1)
            {
                canPickBtn.SetActive(true);
                pickedBtn.SetActive(false);
                cantPickBtn.SetActive(false);
                // Stored so OnClickPick knows which tower to claim; Awake binds the click handler
                // only once.
                UIEventListener.Get(canPickBtn).parameter = _cfg.id;
                
            }
            else if (state == 0)
            {
                canPickBtn.SetActive(false);
                pickedBtn.SetActive(true);
                cantPickBtn.SetActive(false);
            }
            else
            {
                Debug.LogWarning("Reward State Error!");
            }
        }
        else
        {
            canPickBtn.SetActive(false);
            pickedBtn.SetActive(false);
            cantPickBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Keeps drops usable by the player's profession or by every profession (NeedProf 0). For
    /// example, six drops with five matching fill four slots, then log a warning and stop.
    /// </summary>
    private void UpdateItems(BoxingClubRef _cfg)
    {
        List<DropContentRef> cfg = ConfigMng.Instance.GetDropItemListByDropId(_cfg.firstReward);
        if (cfg == null)
        {
            Debug.LogWarning("Drop Id Is not Exist ! id :" + _cfg.firstReward);
            return;
        }

        int count = 0;
        for (int i = 0; i < cfg.Count; i++)
        {
            EquipmentInfo equipmentInfo = new EquipmentInfo(cfg[i].rewardItemId, cfg[i].rewardNum, EquipmentBelongTo.PREVIEW);
            if (equipmentInfo.NeedProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || equipmentInfo.NeedProf == 0)
            {
                // The check comes before filling, so no more than MAX_ITEM_NUM slots are ever
                // touched.
                if (count >= MAX_ITEM_NUM)
                {
                    Debug.LogWarning("Drop Too More ,Max Item: " + MAX_ITEM_NUM);
                    break;
                }
                itemUIs[count].FillInfo(equipmentInfo);
                itemUIs[count].gameObject.SetActive(true);
                count++;
            }           
        }

    }

    private void ResetPanel()
    {
        for (int i = 0; i < MAX_ITEM_NUM; i++)
        {
            itemUIs[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The cast expects the int tower id that UpdateBtnState put in parameter.
    /// </summary>
    void OnClickPick(GameObject obj)
    {
        int entry = (int)UIEventListener.Get(obj).parameter;
        GameCenter.boxingClubMng.C2S_ClimbTowerFirstReward(entry);
    }
}
