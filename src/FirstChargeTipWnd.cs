/*
 * Tip window that previews the first-charge rewards and sends the player on to the recharge
 * screen. OnOpen clears curFirstChargeInfo and calls RefItem. RefItem looks up the entry with id
 * 1, clones the itemui template into the grid once per reward index or refills an existing clone,
 * then picks a picture by the player's Prof. The charge button, the close button and the
 * background button all exit through CloseThisGrowWnd, which clears NeedStongWnd before it
 * releases the window.
 */
using UnityEngine;
using System.Collections.Generic;

public class FirstChargeTipWnd : GUIBase {
    public UIButton chargeBtn;
    public GameObject closeBtn;
    public GameObject blackBtn;
    public UITexture pic;
    public UIGrid grid;//奖励列表
    public ItemUI itemui;//奖励物品

    /// <summary>
    /// Clones keyed by reward index and kept across openings, so a reopening refills them instead
    /// of instantiating again.
    /// </summary>
    private Dictionary<int, ItemUI> items = new Dictionary<int, ItemUI>();//刚进游戏前三个物品
    protected FirstChargeInfo curFirstChargeInfo = null;//首冲信息

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected void Awake() {
        if(chargeBtn != null) {
            UIEventListener.Get(chargeBtn.gameObject).onClick = OpenChargeWnd;
        }
        if(closeBtn != null) {
            UIEventListener.Get(closeBtn).onClick = CloseTipWnd;
        }
        if(blackBtn != null) {
            UIEventListener.Get(blackBtn).onClick = CloseTipWnd;
        }
    }

    /// <summary>
    /// 窗口打开时调用
    /// </summary>
    protected override void OnOpen() {
        base.OnOpen();
        curFirstChargeInfo = null;
        RefItem();
    }
    protected override void OnClose() {
        base.OnClose();
        curFirstChargeInfo = null;
    }

    /// <summary>
    /// 打开充值界面
    /// </summary>
    protected void OpenChargeWnd(GameObject go) {
        GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE, GUIType.NONE);
        // The recharge UI is switched to before this window is released.
        CloseThisGrowWnd();
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    protected void CloseTipWnd(GameObject go) {
        CloseThisGrowWnd();
    }

    /// <summary>
    /// 关闭该窗口
    /// </summary>
    protected void CloseThisGrowWnd() {
        GameCenter.settlementMng.NeedStongWnd = false;
        GameCenter.uIMng.ReleaseGUI(GUIType.FIRSTCHARGETIP);
    }
    /// <summary>
    /// 添加创建3个奖励物品
    /// </summary>
    void RefItem() {
        // Only the entry with id 1 is used; if none exists, the grid is left untouched and only
        // the picture step runs.
        curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(delegate (FirstChargeInfo info) {
            return info.id == 1;
        });
        if(curFirstChargeInfo != null) {
            for(int i = 0; i < curFirstChargeInfo.rewardList.Count; i++) {
                EquipmentInfo info = curFirstChargeInfo.rewardList[i];//单个奖励物品信息
                if(!items.ContainsKey(i)) {
                    // Each new clone gets its parent, a zero local position and a unit scale
                    // before FillInfo.
                    ItemUI thigGrow = GameObject.Instantiate<ItemUI>(itemui);
                    thigGrow.transform.parent = grid.transform;
                    thigGrow.transform.localPosition = Vector3.zero;
                    thigGrow.transform.localScale = Vector3.one;
                    thigGrow.ShowTooltip = true;
                    thigGrow.FillInfo(info);
                    items.Add(i, thigGrow);
                }
                else {
                    items[i].FillInfo(info);
                    items[i].gameObject.SetActive(true);
                }
            }
            if(grid != null) {
                grid.Reposition();
            }
        }

        string picname = string.Empty;
        // Prof 3, 6 and 9 each map to their own picture; any other value leaves picname empty.
        switch(GameCenter.mainPlayerMng.MainPlayerInfo.Prof) {
            case 3:
            picname = "Pic_sc_wq02";
            break;
            case 6:
            picname = "Pic_sc_wq01";
            break;
            case 9:
            picname = "Pic_sc_wq03";
            break;
            default:
            break;
        }
        Texture tex = exResources.GetResource(ResourceType.TEXTURE, picname) as Texture;
        if(tex != null) {
            if(pic != null) {
                pic.mainTexture = tex;

            }
            tex = null;

        }
        else {
            // When nothing loads, pic keeps whatever texture it already had.
            Debug.LogError("找不到名为" + picname + "的图片预制");
        }
    }
}
