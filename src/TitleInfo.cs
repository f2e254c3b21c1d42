/*
 * Wraps one player title: an id plus an owned flag, with its name, icon and stat-bonus lists read
 * lazily from the titles config table through ConfigMng. Titles built from a server title_obj are
 * always marked owned. Titles built from a bare id are unowned unless the two-argument constructor
 * says otherwise, so configured titles the player lacks can still be listed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 称号服务器数据
/// </summary>
public class TitleServerData
{
    public Int32 id;                // 称号编号
	public Boolean get;				// 是否获得称号 如果是已经获得的称号,用true,如果是只读配置称号,用false.

}

/// <summary>
/// 称号数据(封装称号类)
/// </summary>
public class TitleInfo
{
	private TitleServerData titleData;
	/// <summary>
	/// Filled on the first TitleRef read. A null lookup result is not kept, so the lookup runs
	/// again on later reads.
	/// </summary>
	private TitlesRef titleRef = null;

	/// <summary>
	/// 根据id构造未获得的称号
	/// </summary>
    public TitleInfo(Int32 id)
    {
        titleData = new TitleServerData();
        titleData.id = id;
		titleData.get = false;
    }
	
	/// <summary>
	/// 根据id构造称号,并指定是否已获得
	/// </summary>
	public TitleInfo(Int32 id, Boolean unlock)
    {
        titleData = new TitleServerData();
        titleData.id = id;
		titleData.get = unlock;
    }
	
    /// <summary>
	/// 从服务器称号数据构造 标记为"已经获取"
    /// </summary>

	public TitleInfo(st.net.NetBase.title_obj info)
    {
		titleData = new TitleServerData();
        titleData.id = info.title;
		titleData.get = true;
    }
	
	/// <summary>
	/// Every display getter below reads through here, so the config row is fetched once per
	/// instance when it exists.
	/// </summary>
	public TitlesRef TitleRef
	{
		get
		{
			if (titleRef != null)
			{
				return titleRef;
			}

			titleRef = ConfigMng.Instance.GetTitlesRef(titleData.id);

			return titleRef;
		}
	}
    /// <summary>
    /// 称号ID
    /// </summary>
    public Int32 ID
    {
        get { return titleData.id; }
    }

    /// <summary>
    /// 判断标志 true 人物已获得 false 未获得
    /// </summary>
    public Boolean HadGot
    {
        get
        {
			
			return titleData.get;
        }

		// Changes only the local owned flag and leaves the cached config row as it is.
		set
		{
			titleData.get = value;
		}
    }

    /// <summary>
    /// 取描述
    /// </summary>
    public String Describe
    {
        get { return TitleRef.des; }
    }

    /// <summary>
    /// 取名字
    /// </summary>
    public String Name
    {
        get {
            return TitleRef.name;
        }
    }

    /// <summary>
    /// 称号icon(on background or bar)
    /// </summary>
    public String IconName
    {
        get { return TitleRef.titleIcon; }
    }

    /// <summary>
    /// 称号加成属性
    /// </summary>
    public List<TitlesProp> PropList
    {
        get { return TitleRef.propList; }
    }

    //称号永久属性列表
    public List<TitlesProp> PermanentPropList
    {
        get { return TitleRef.permanentPropValue; }
    }

    /// <summary>
    /// 称号是否显示 0 不显示 1 显示
    /// </summary>
    public bool IsShowTitle
    {
        // Only the value 1 shows the title; 0 or any other value hides it.
        get { return TitleRef.isShowTitle == 1 ? true : false; }
    }

}
