/*
 * Plain holder for one outfit's server record; the message constructor converts its type, state
 * and level, and the empty constructor leaves every field at its default.
 */
using UnityEngine;
using Vocation;


public class CosmeticData : ActorData
{
    public int configID;
    public bool isActive;
    public bool isWear;
    public int cosmeticLv;

    public CosmeticData()
    { }
    public CosmeticData(st.net.NetBase.item_model_clothes _info)
    {
        configID = (int)_info.type;
        isActive = _info.state != 0;
        isWear = _info.state == 2;//0,未激活，1，已激活，2，已激活且已装备
        cosmeticLv = (int)_info.lev;
    }
}
