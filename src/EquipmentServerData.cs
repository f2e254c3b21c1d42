//************************************************************************
//文件名(File Name):             EquipmentServerData.cs
//   
//   
//
//功能描述(Description): 
//	<设备数据类>
//***********************************************************************


using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Plain copy of one item record from the server; the message constructor casts each field to int,
/// and the empty constructor leaves every field at 0.
/// </summary>
public class EquipmentServerData  {
    public int eid;						//道具编号
    public int Lev;						//装备强化等级
    public int etype;					//0：装备，>1道具。例：精铁为2
    public int num;						//装备数量1道具叠加数量
    public int epos;						//道具位置1-4背包，5武器6衣服7戒8鞋9饰品10装备位置11装备卡槽1位置12装备卡槽2位置
    public int ebind;						//道具绑定状态。1是绑定 
    public int star;
    public int equOne;
    public int equTwo;
    public int equThree;
    public int equFour;
    public int breakState;
    /// <summary>
    /// 限时时间
    /// 计算方式：时间戳+Time.time ; 
    /// 开始计时:当前时间-时间戳；
    /// </summary>
    public uint countTime;
    /// <summary>
    /// 得到后要等的秒数，0为不限时
    /// </summary>
    public uint getTime;

    public EquipmentServerData()
    { }
    public EquipmentServerData(item_des _info)
    {
        this.eid = (int)_info.id;
        this.etype = (int)_info.type;
        this.num = (int)_info.num;
        this.epos = (int)_info.pos;
        this.ebind = (int)_info.bind;

        Lev = (int)_info.lev;
        star = (int)_info.star;
        equOne = (int)_info.equOne;
        equTwo = (int)_info.equTwo;
        equThree = (int)_info.equThree;
        equFour = (int)_info.equFour;
        breakState = (int)_info.breakState;
        // Adds Time.time, the seconds since the game started, truncated to whole seconds, onto
        // get_time, e.g. get_time 3600 read at Time.time 12.7 stores 3612.
        this.countTime = _info.get_time + (uint)Time.time;
        this.getTime = _info.get_time;
    } 
}
