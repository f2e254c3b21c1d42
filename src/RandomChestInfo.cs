/*
 * Combines one chest's draw configuration record with the draw counters the server reports, and
 * turns them into display strings and yes/no checks for the draw screen. UpdataCumulativeNum must
 * be called with server data first; until then the pity, count and cooldown values stay at zero.
 * Every config-backed property falls back to zero, null, false or CommonExchange when there is no
 * record. The remaining-draw properties read a per-chest limit entry keyed by ID. The
 * affordability checks count either inventory items or player resources, depending on the cost
 * item's server resource id.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomChestInfo {
    protected DrawRef drawRef;
    /// <summary>
    /// Pity progress within the current cycle, always kept in 0..9 by UpdataCumulativeNum.
    /// </summary>
    protected int cumulativeNum = 0;
    /// <summary>
    /// Server time stamp from the last update; CountTimer measures the time elapsed since it
    /// against GameCenter.mainPlayerMng.CurTime.
    /// </summary>
    protected int countTimer = 0;
    /// <summary>
    /// Single and ten draws already used; the remaining-draw properties subtract these from the
    /// configured limits.
    /// </summary>
    protected int oneTimesNum = 0;
    protected int tenTimesNum = 0;

    public RandomChestInfo(DrawRef _drawRef) {
        this.drawRef = _drawRef;
    }

    /// <summary>
    /// Leaves drawRef null, so every config property returns its fallback and ID is 0.
    /// </summary>
    public RandomChestInfo() { }

    public void UpdataCumulativeNum(int _cumulativeNum, int _countTime, int _oneTimesNum, int _tenTimesNum) {
        // The modulo keeps only the progress within the current cycle, so a server total of 23 is
        // stored as 3.
        this.cumulativeNum = _cumulativeNum % 10;
        this.countTimer = _countTime;
        this.oneTimesNum = _oneTimesNum;
        this.tenTimesNum = _tenTimesNum;
    }

    public string OneTimesNum {
        get {
            int curMaxCount = 20;//默认限制
            // The limit comes from step 1 of this chest's time-limit switch entry; when there is
            // no entry, the default of 20 stays.
            TimeLimitSwitchStepRef timeRef = ConfigMng.Instance.GetTimeLimitSwitchStepRef(this.ID, 1);
            if(timeRef != null) {
                curMaxCount = timeRef.timesOne;
            }
            // The remaining count is clamped at zero, so with a limit of 20 and 25 draws used the
            // text reads "0/20".
            int curCount = curMaxCount - this.oneTimesNum;
            if(curCount <= 0) {
                curCount = 0;
            }
            string result = curCount + "/" + curMaxCount;
            return result;
        }
    }

    public string TenTimesNum {
        get {
            int curMaxCount = 20;//默认限制
            // Same lookup as OneTimesNum, but it reads the ten-draw limit timesTen.
            TimeLimitSwitchStepRef timeRef = ConfigMng.Instance.GetTimeLimitSwitchStepRef(this.ID, 1);
            if (timeRef != null) {
                curMaxCount = timeRef.timesTen;
            }
            int curCount = curMaxCount - this.tenTimesNum;
            if (curCount <= 0) {
                curCount = 0;
            }
            string result = curCount + "/" + curMaxCount;
            return result;
        }
    }

    /// <summary>
    /// True only while used single draws stay below the limit; with no config entry, this turns
    /// false after 20 single draws.
    /// </summary>
    public bool HasOneTimes {
        get {
            int curMaxCount = 20;//默认限制
            TimeLimitSwitchStepRef timeRef = ConfigMng.Instance.GetTimeLimitSwitchStepRef(this.ID, 1);
            if (timeRef != null) {
                curMaxCount = timeRef.timesOne;
            }
            int curCount = curMaxCount - this.oneTimesNum;
            return curCount > 0;
        }
    }

    public bool HasTenTimes {
        get {
            int curMaxCount = 20;//默认限制
            TimeLimitSwitchStepRef timeRef = ConfigMng.Instance.GetTimeLimitSwitchStepRef(this.ID, 1);
            if (timeRef != null) {
                curMaxCount = timeRef.timesTen;
            }
            int curCount = curMaxCount - this.tenTimesNum;
            return curCount > 0;
        }
    }

    public string CumulativeNum {
        get {
            // Returns an empty string when there is no pity threshold (no record, or dropTimes of
            // zero); otherwise it gives text such as "3/10".
            return StaticCumulativeNum > 0 ? cumulativeNum + "/" + StaticCumulativeNum : string.Empty;
        }
    }

    public int ServerTimer {
        get {
            return this.countTimer;
        }
    }

    public int CountTimer {
        get {
            // The cooldown is FreeInterval minus the time elapsed since the server stamp, plus
            // Time.time and realtimeSinceStartup each truncated to whole seconds. Example:
            // interval 300, CurTime 1000, stamp 900 and both clocks at 50 give 300 - 100 + 50 + 50
            // = 300.
            int coldTimer = this.FreeInterval - (GameCenter.mainPlayerMng.CurTime - this.ServerTimer) + (int)(Time.time) + (int)Time.realtimeSinceStartup;
            return coldTimer;
        }
    }

    public int ID {
        get {
            return (this.drawRef == null) ? 0 : this.drawRef.id;
        }
    }

    public RandomChestType randomChestType {
        get {
            // The record id is cast straight to the enum, so record ids must match RandomChestType
            // values.
            return (this.drawRef == null) ? RandomChestType.CommonExchange : (RandomChestType)this.drawRef.id;
        }
    }

    public int NeedItem {
        get {
            return (this.drawRef == null) ? 0 : this.drawRef.openType;
        }
    }

    public List<int> BoxIdList {
        get {
            return (this.drawRef == null) ? null : this.drawRef.boxIdList;
        }
    }

    public int BoxId {
        get {
            return (this.drawRef == null) ? 0 : this.drawRef.boxId;
        }
    }

    public List<int> TenDrawBoxId {
        get {
            return (this.drawRef == null) ? null : this.drawRef.tenDrawBoxId;
        }
    }

    public int NeedItemNum {
        get {
            return (this.drawRef == null) ? 0 : this.drawRef.openPrice;
        }
    }

    public int TemNeedItemNum {
        get {
            return (this.drawRef == null) ? 0 : this.drawRef.tenPrice;
        }
    }

    public EquipmentInfo ItemInfo {
        get {
            // Builds a new preview item on each read for the single-draw cost; the affordability
            // checks read its ServerResID to decide where to count the player's holdings.
            return new EquipmentInfo(NeedItem, NeedItemNum, EquipmentBelongTo.PREVIEW);
        }
    }

    public EquipmentInfo TenItemInfo {
        get {
            return new EquipmentInfo(NeedItem, TemNeedItemNum, EquipmentBelongTo.PREVIEW);
        }
    }

    public int StaticCumulativeNum {
        get {
            return (this.drawRef == null) ? 0 : this.drawRef.dropTimes;
        }
    }

    public string NeedItemShow {
        get {
            return this.NeedItemNum.ToString();
        }
    }

    public string TenNeedItemShow {
        get {
            return this.TemNeedItemNum.ToString();
        }
    }

    public bool IsEnough {
        get {
            int num = 0;
            int num2 = 0;
            // A ServerResID of zero means the cost is counted from inventory; otherwise it is read
            // as a player resource tag. When the cost item is 5, the holdings of item 2 are always
            // added as well, so 30 plus 20 passes a price of 50.
            if (ItemInfo.ServerResID == 0) {
                if (NeedItem == 5) {
                    num = GameCenter.inventoryMng.GetNumberByType(5);
                    num2 = GameCenter.inventoryMng.GetNumberByType(2);
                } else {
                    num = GameCenter.inventoryMng.GetNumberByType(NeedItem);
                }
            } else if (NeedItem == 5) {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ConfigMng.Instance.GetEquipmentRef(5).serverResId);
                num2 = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ConfigMng.Instance.GetEquipmentRef(2).serverResId);
            } else {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ItemInfo.ServerResID);
            }
            return (num + num2) >= NeedItemNum;
        }
    }

    public bool HalfTenIsEnough {
        get {
            int num = 0;
            int num2 = 0;
            // The branch choice uses the ten-draw preview item; the holdings are then compared
            // with half of tenPrice.
            if (TenItemInfo.ServerResID == 0) {
                if (NeedItem == 5) {
                    num = GameCenter.inventoryMng.GetNumberByType(5);
                    num2 = GameCenter.inventoryMng.GetNumberByType(2);
                } else {
                    num = GameCenter.inventoryMng.GetNumberByType(NeedItem);
                }
            } else if (NeedItem == 5) {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ConfigMng.Instance.GetEquipmentRef(5).serverResId);
                num2 = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ConfigMng.Instance.GetEquipmentRef(2).serverResId);
            } else {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ItemInfo.ServerResID);
            }

            // Integer division rounds half the ten-draw price down, so a price of 9 needs only 4.
            return (num + num2) >= TemNeedItemNum / 2;
        }
    }

    public bool TenIsEnough {
        get {
            int num = 0;
            int num2 = 0;
            if (TenItemInfo.ServerResID == 0) {
                if (NeedItem == 5) {
                    num = GameCenter.inventoryMng.GetNumberByType(5);
                    num2 = GameCenter.inventoryMng.GetNumberByType(2);
                } else {
                    num = GameCenter.inventoryMng.GetNumberByType(NeedItem);
                }
            } else if (NeedItem == 5) {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ConfigMng.Instance.GetEquipmentRef(5).serverResId);
                num2 = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ConfigMng.Instance.GetEquipmentRef(2).serverResId);
            } else {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ItemInfo.ServerResID);
            }

            // The full ten-draw check compares the same summed holdings with the whole tenPrice.
            return (num + num2) >= TemNeedItemNum;
        }
    }

    public int FreeInterval {
        get {
            return (this.drawRef == null) ? 0 : this.drawRef.freeInterval;
        }
    }

    public bool HasCanFree {
        get {
            // Free draws exist only when the record sets a positive free interval, which is also
            // the base of CountTimer.
            return this.FreeInterval > 0 ? true : false;
        }
    }

    public bool CanHalfPrice {
        get {
            return (this.drawRef == null) ? false : this.drawRef.canHalfPrice;
        }
    }
}
