/*
 * Wraps one mastery record from the server (id and level) and reads config for it. RefDate gives
 * the static data by id. RefNumDate gives the step row for the current level, which supplies the
 * next upgrade's resource and player-level requirements. LvEnoughMax, LvEnoughUp and
 * ItemNumEnoughUp combine these values with the main player's state to decide whether an upgrade
 * is allowed. Update changes id and level in place, and every level-based lookup runs again on
 * each read, so it reflects the new values at once.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetPacket;
using st.net.NetBase;

public class MasteryInfo
{
    protected MasteryConfigRef refData = null;
    protected MasteryStepRef refNumDate = null;
    public int maxLv;
    public MasteryInfo(st.net.NetBase.mastery_list _serverData)
    {
        serverData = _serverData;
    }

    protected MasteryConfigRef RefDate
    {
        get
        {
            if (refData == null)
            {
                // Looks up the config by mastery id whenever refData is null.
                return ConfigMng.Instance.GetMasteryRef((int)serverData.mastery_id);
            }
            return refData;
        }
    }
    public MasteryStepRef RefNumDate
    {
        get
        {
            
           
            // Returns null at or above max level, so ResType, ResNum and PlayerLv then read 0;
            // LvEnoughUp is then true and ItemNumEnoughUp false.
            if (MasteryLv < MaxLv)
            {
                refNumDate = ConfigMng.Instance.GetMasteryExpRef((int)serverData.mastery_id, (int)serverData.mastery_lev);
                return refNumDate;
            }
            return null;
        }
    }
    
    protected st.net.NetBase.mastery_list serverData = null;
    public int MaxLv
    {
        get
        {
            // Queries the config on every read and stores the result in maxLv.
            maxLv = ConfigMng.Instance.GetMasteryMaxLevel((int)serverData.mastery_id);
            return maxLv;
        }
    }

    /// <summary>
    /// Overwrites the shared server object in place.
    /// </summary>
    public void Update(st.net.NetPacket.pt_mastery_update_d021 _data)
    {
        serverData.mastery_id = _data.mastery_id;
        serverData.mastery_lev = _data.mastery_lev;
    }
    #region
    public int MasteryID
    {
        get
        {
            return (int)serverData.mastery_id;
        }
    }
    public int MasteryLv
    {
        get
        {
            return (int)serverData.mastery_lev;
        }
    }
    public int ID
    {
        get
        {
            return (RefDate == null) ? 0 : RefDate.id;
        }
    }

    public string Name
    {
        get
        {
            return (RefDate == null) ? string.Empty : RefDate.name;
        }
    }

    public string MasteryIcon
    {
        get
        {
            return (RefDate == null) ? string.Empty : RefDate.icon;
        }
    }

    public int OpenPlyLvl
    {
        get
        {
            return (RefDate == null) ? 0 : RefDate.openPlyLvl;
        }
    }

    public List<MasteryProp> PropList
    {
        get
        {
            return (RefDate == null) ? null : RefDate.propList;
        }
    }

    public int ResType
    {
        get
        {
            return (RefNumDate == null) ? 0 : RefNumDate.resType;
        }
    }

    public int ResNum
    {
        get
        {
            return (RefNumDate == null) ? 0 : RefNumDate.resNum;
        }
    }

    public int PlayerLv
    {
        get
        {
            return (RefNumDate == null) ? 0 : RefNumDate.playerLevel;
        }
    }

    public bool LvEnoughMax
    {
        get
        {
            if (MasteryLv < MaxLv)
            {
                return false;
            }
            return true;
        }
    }

    public bool LvEnoughUp
    {
        get
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= PlayerLv)
            {
                return true;
            }
            return false;
        }
    }

    public bool ItemNumEnoughUp
    {
        get
        {
            // A ResType of 0 means no resource requirement is known, which gives false.
            if (ResType != 0)
            {
                int itemNum ;
                // Items whose equipment config has a nonzero serverResId are counted from the
                // player's base values; the others are counted in the inventory. E.g. ResNum 5
                // with 3 held gives false.
                if(ConfigMng.Instance.GetEquipmentRef(ResType).serverResId!=0)
	            {
                    itemNum = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)ConfigMng.Instance.GetEquipmentRef(ResType).serverResId);
	            }
                else
                {
                     itemNum = GameCenter.inventoryMng.GetNumberByType(ResType);
                }
                if (itemNum >= ResNum)
                {
                    return true;
                }
            }
            return false;
        }
    }
    #endregion

}
