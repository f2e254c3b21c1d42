/*
 * Drives one chest-draw panel, picked by randomChestType. It shows the draw costs, a free-draw
 * countdown and draw-count limits, and sends one-draw or ten-draw requests. Refresh runs on every
 * enable and again whenever the backpack or the cumulative count changes while the panel is
 * enabled. Each click first checks free bag space, then free or affordable status, and then sends
 * a draw request, shows a shortage message or offers the recharge window.
 */
using UnityEngine;

public class RandomChestUI : MonoBehaviour
{
    /// <summary>
    /// There is no caching: every read repeats the search, so each use sees the manager's current
    /// entry for this chest type.
    /// </summary>
    protected RandomChestInfo CurInfo
    {
        get
        {
            return GameCenter.randomChestMng.randomChestInfoList.Find(info => info.randomChestType == randomChestType);
        } 
    }

    public RandomChestType randomChestType;
    public UIButton getBtn;
    public UISprite needItemIcon;
    public UILabel needItemShow;

    public GameObject free;

    public UIButton getTenBtn;
    public UISprite needTenItemIcon;
    public UILabel needTenItemShow;

    public UILabel cumulativeNum;

    public UITimer timer;

    public GameObject canHalf;

    public GameObject normalObj;
    public GameObject hasTimesLimitObj;
    public UILabel oneTimesNumLab;
    public UILabel tenTimesNumLab;

    public GameObject oneBtnBack;
    public GameObject tenBtnBack;

    void Awake()
    {
        if (needItemIcon != null)
        {
            // Awake reads CurInfo, so the chest manager's list must already hold an entry for
            // randomChestType when this component wakes.
            needItemIcon.spriteName = CurInfo.ItemInfo.IconName;
        }
        if (needTenItemIcon != null)
        {
            needTenItemIcon.spriteName = CurInfo.TenItemInfo.IconName;
        }

        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = ClickBtnSelect;
        }

        if (getTenBtn != null)
        {
            UIEventListener.Get(getTenBtn.gameObject).onClick = ClickBtnTenSelect;
        }
    }

    void OnEnable()
    {
        // Removing before adding keeps exactly one subscription per handler, even if OnEnable runs
        // again without a matching OnDisable.
        GameCenter.randomChestMng.AcumulativeNumChangeEvent -= Refresh;
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;

        GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        GameCenter.randomChestMng.AcumulativeNumChangeEvent += Refresh;

        // Calling Refresh directly makes the panel current as soon as it appears, rather than
        // after the next event.
        Refresh();
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        GameCenter.randomChestMng.AcumulativeNumChangeEvent -= Refresh;
    }

    void Refresh()
    {
        // The limit view is set first, then the cost labels, then the free-draw countdown.
        RefSwitchLimit();

        if (CurInfo.CanHalfPrice)
        {
            // Half price applies only when the chest allows it, the VIP level is above zero and
            // the manager reports half price available; every other case uses the full-price
            // labels.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel > 0 && GameCenter.randomChestMng.CanHalfPrice)
            {
                if (canHalf != null)
                {
                    canHalf.SetActive(true);
                }

                RefCanHalfItemNum();
            }
            else
            {
                if (canHalf != null)
                {
                    canHalf.SetActive(false);
                }
                RefNeedItemNum();
            }
        }
        else
        {
            if (canHalf != null)
            {
                canHalf.SetActive(false);
            }
            RefNeedItemNum();
        }

        // 处理 免费倒计时
        if (CurInfo.HasCanFree)
        {
            if (timer != null)
            {
                timer.gameObject.SetActive(false);
            }

            // A positive CountTimer means the free draw is still cooling down, so the cost label
            // stays visible alongside the countdown.
            if (CurInfo.CountTimer > 0)
            {
                if (free != null)
                {
                    free.SetActive(false);
                }

                if (needItemShow != null)
                {
                    needItemShow.gameObject.SetActive(true);
                }

                // 倒计时 显示
                if (timer != null)
                {
                    timer.gameObject.SetActive(true);

                    // Example: CountTimer 500 and Time.time 320.7 give 500 − 320 = 180 seconds;
                    // the cast drops the fraction.
                    timer.StartTimer(CurInfo.CountTimer - (int)Time.time);

                    // When the countdown ends, only the timer is hidden; the free marker stays off
                    // until the next Refresh.
                    timer.onTimeOut = delegate(GameObject x)
                    {
                        timer.gameObject.SetActive(false);
                    };
                }

            }
            else
            {
                // Zero or less means a free draw is available now, so the free marker replaces the
                // cost label.
                if (free != null)
                {
                    free.SetActive(true);
                }
                if (needItemShow != null)
                {
                    needItemShow.gameObject.SetActive(false);
                }

                if (timer != null)
                {
                    timer.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            // Chests without free draws never show a timer.
            if (timer != null)
            {
                timer.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Rune chests show the owned count over the requirement, exactly as at full price; other
    /// chests keep the single-draw cost and halve only the ten-draw cost.
    /// </summary>
    void RefCanHalfItemNum()
    {
        if (CurInfo.randomChestType == RandomChestType.Rune)
        {
            if (needItemShow != null)
            {
                // The owned count is read from the inventory on each call and shown before " / "
                // and NeedItemShow, in NGUI bold markup.
                needItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem) + " / " + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                needTenItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem) + " / " + CurInfo.TenNeedItemShow;
            }
        }
        else
        {
            if (needItemShow != null)
            {
                needItemShow.text = "[b]" + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                // Integer division truncates: a TemNeedItemNum of 100 shows 50, and 15 shows 7.
                needTenItemShow.text = "[b]" + (CurInfo.TemNeedItemNum / 2);
            }
        }
    }

    void RefNeedItemNum()
    {
        if (CurInfo.randomChestType == RandomChestType.Rune)
        {
            if (needItemShow != null)
            {
                needItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem) + " / " + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                needTenItemShow.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(CurInfo.NeedItem) + " / " + CurInfo.TenNeedItemShow;
            }
        }
        else
        {
            if (needItemShow != null)
            {
                needItemShow.text = "[b]" + CurInfo.NeedItemShow;
            }
            if (needTenItemShow != null)
            {
                needTenItemShow.text = "[b]" + CurInfo.TenNeedItemShow;
            }
        }
    }

    private void ClickBtnSelect(GameObject _obj)
    {
        // A single draw needs at least two free slots, meaning BagSumNum minus BagItemNum; with
        // fewer, a bag expansion request is sent instead.
        if (2 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
        {
            if (CurInfo.HasCanFree)
            {
                // For free-draw chests, a shortage during cooldown offers recharge, while after
                // cooldown the request goes out without checking IsEnough.
                if (CurInfo.CountTimer > 0)
                {
                    // 不足够 提示充值钻石
                    if (!CurInfo.IsEnough)
                    {
                        TipRechargeDiamond();
                    }
                    else
                    {
                        // 请求 
                        GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                    }
                }
                else
                {
                    // 请求 
                    GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
                }
            }
            else if (!CurInfo.IsEnough)
            {
                // Chests without free draws report the missing item by name through message 12
                // instead of offering recharge.
                GameCenter.messageMng.AddClientMsg(12, new string[] { CurInfo.ItemInfo.ItemName });
            }
            else
            {
                // 请求 
                GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 1);
            }
        }
        else
        {
            TipBagNotEnough();
        }
    }

    void ClickBtnTenSelect(GameObject _obj)
    {
        // Ten draws need one slot more than there are TenDrawBoxId entries; for example, 10
        // entries need 11 free slots.
        if (CurInfo.TenDrawBoxId.Count + 1 <= GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum)
        {
            if (CurInfo.CanHalfPrice)
            {
                // HalfTenIsEnough is checked only while half price is active; at either price, a
                // half-price chest's shortage offers recharge rather than the item-name message.
                if (GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel > 0 && GameCenter.randomChestMng.CanHalfPrice)
                {
                    // 不足够 提示充值钻石
                    if (!CurInfo.HalfTenIsEnough)
                    {
                        TipRechargeDiamond();
                    }
                    else
                    {
                        GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 10);
                    }
                }
                else if (!CurInfo.TenIsEnough)
                {
                    TipRechargeDiamond();
                }
                else
                {
                    GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 10);
                }
            }
            else if (!CurInfo.TenIsEnough)
            {
                GameCenter.messageMng.AddClientMsg(12, new string[] { CurInfo.TenItemInfo.ItemName });
            }
            else
            {
                // 请求 
                GameCenter.randomChestMng.C2S_AskSelectChest(CurInfo.ID, 10);
            }

        }
        else
        {
            TipBagNotEnough();
        }
    }

    void TipRechargeDiamond()
    {
        // Message 137 takes a confirm callback and a cancel callback. Confirm records RANDCHEST as
        // the window to return to and then opens the recharge page; cancel does nothing.
        GameCenter.messageMng.AddClientMsg(137,
            delegate(object[] a)
            {
                // 保存跳转到的UI类型
                InventoryUtility.SetNextWndType(GUIType.RANDCHEST, SubGUIType.NONE);
                // 跳转UI
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEVIP, SubGUIType.RECHARGE);
            },
            delegate(object[] a)
            {
            });
    }

    void TipBagNotEnough()
    {
        // When bag space is short, the client asks for a bag expansion directly.
        GameCenter.inventoryMng.C2S_ExpandBag();
    }

    #region 是否到达限制次数
    /// <summary>
    /// Only non-Rune chests change here, and only while the manager reports SwitchLimit.Limit. In
    /// that case the limited view replaces the normal one and the remaining counts are filled in.
    /// Each draw button shows while draws remain; otherwise its backing object shows instead.
    /// </summary>
    void RefSwitchLimit()
    {
        if (CurInfo.randomChestType != RandomChestType.Rune)
        {
            if (GameCenter.randomChestMng.HasSwitchLimit == SwitchLimit.Limit)
            {
                if (normalObj != null)
                {
                    normalObj.SetActive(false);
                }
                if (hasTimesLimitObj != null)
                {
                    hasTimesLimitObj.SetActive(true);
                }

                if (oneTimesNumLab != null)
                {
                    oneTimesNumLab.text = CurInfo.OneTimesNum;
                }
                else
                {
                    // Of the two count labels, only the one-draw label logs an error when
                    // unassigned; a missing ten-draw label is skipped silently.
                    Debug.LogError("预置丢失!!!!!!!");
                }

                if (tenTimesNumLab != null)
                {
                    tenTimesNumLab.text = CurInfo.TenTimesNum;
                }

                if (CurInfo.HasOneTimes)
                {
                    if (oneBtnBack != null)
                    {
                        oneBtnBack.SetActive(false);
                    }
                    if (getBtn != null)
                    {
                        getBtn.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (oneBtnBack != null)
                    {
                        oneBtnBack.SetActive(true);
                    }
                    if (getBtn != null)
                    {
                        getBtn.gameObject.SetActive(false);
                    }

                }
                if (CurInfo.HasTenTimes)
                {
                    if (tenBtnBack != null)
                    {
                        tenBtnBack.SetActive(false);
                    }
                    if (getTenBtn != null)
                    {
                        getTenBtn.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (tenBtnBack != null)
                    {
                        tenBtnBack.SetActive(true);
                    }
                    if (getTenBtn != null)
                    {
                        getTenBtn.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // Without the limit, only the two container objects are toggled; the per-button
                // visibility is left as it was.
                if (normalObj != null)
                {
                    normalObj.SetActive(true);
                }
                if (hasTimesLimitObj != null)
                {
                    hasTimesLimitObj.SetActive(false);
                }
            }
        }
    }
    #endregion
}
