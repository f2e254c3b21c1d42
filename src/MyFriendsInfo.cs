/*
 * Wraps one server relation record per instance (a recommended player, friend, enemy, history
 * entry or blacklist entry) and exposes its fields as typed properties for the friends screens.
 * MyFriendsInfo keeps the raw record and reads from it on every property access. FriendsData,
 * EnemyData, BlacklistData, HistoryData and RecommendData instead copy the same fields into public
 * fields once, when they are constructed. Both styles cast numeric server values to int and turn
 * 0/1 flags into bools in the same way. All the copy classes derive from ActorData, so they can be
 * passed wherever actor display data is expected.
 */
using System;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// MyFriends的总数据类，比如:推荐好友列表，好友列表，仇人列表，历史信息
/// </summary> 
public class MyFriendsInfo
{
    //服务端数据
    protected relation_info serverRecommendFriends;
    protected friends_info serverFriendsData;
    protected enemy_info serverEnemyData;
    protected history_info_list serverHistoryData;
    protected blacklist_list serverBlackList;

    /// <summary>
    /// Each constructor fills only the field for its own record type and leaves the other four
    /// null. Reading a property of another category, for example FriendsName on an instance built
    /// from relation_info, therefore throws NullReferenceException.
    /// </summary>
    public MyFriendsInfo(relation_info _serverData)
    {
        // A null record is logged and the constructor returns early, leaving every field null, so
        // every property of this instance throws when read.
        if (_serverData == null)
        {
            Debug.LogError("服务端推荐的好友数据为空");
            return;
        }
        serverRecommendFriends = _serverData;
    }

    public MyFriendsInfo(friends_info _serverData)
    {
        if (_serverData == null)
        {
            Debug.LogError("服务端好友数据为空");
            return;
        }
        serverFriendsData = _serverData;
    }

    public MyFriendsInfo(enemy_info _serverData)
    {
        if (_serverData == null)
        {
            Debug.LogError("服务端仇人数据为空");
            return;
        }
        serverEnemyData = _serverData;
    }

    public MyFriendsInfo(history_info_list _serverData)
    {
        if (_serverData == null)
        {
            Debug.LogError("服务端历史信息数据为空");
            return;
        }
        serverHistoryData = _serverData;
    }

    public MyFriendsInfo(blacklist_list _serverData)
    {
        if (_serverData == null)
        {
            Debug.LogError("服务端黑名单数据为空");
            return;
        }
        serverBlackList = _serverData;
    }

    /// <summary>
    /// 推荐好友名称ID
    /// </summary>
    public UInt64 RecommendFriendsID
    {
        // Reads serverRecommendFriends again on each access, so it reflects the record object as
        // it is at read time.
        get { return serverRecommendFriends.uid; }
    }

    /// <summary>
    /// 推荐好友名称
    /// </summary>
    public string RecommendFriendsName
    {
        get { return serverRecommendFriends.name; }
    }

    /// <summary>
    /// 推荐好友等级
    /// </summary>
    public int RecommendFriendsLev
    {
        get { return (int)serverRecommendFriends.lev; }
    }

    /// <summary>
    /// 推荐好友阵营
    /// </summary>
    public int RecommendFriendsCamp
    {
        get { return (int)serverRecommendFriends.camp; }
    }

    /// <summary>
    /// 推荐好友职业
    /// </summary>
    public int RecommendFriendsProp
    {
        get { return (int)serverRecommendFriends.prof; }
    }

    /// <summary>
    /// 好友名称的唯一ID
    /// </summary>
    public UInt64 FriendsID
    {
        get { return serverFriendsData.uid; }
    }

    /// <summary>
    /// 玩家名称
    /// </summary>
    public string FriendsName
    {
        get { return serverFriendsData.name; }
    }

    /// <summary>
    /// 玩家等级
    /// </summary>
    public int FriendsLev
    {
        get { return (int)serverFriendsData.lev; }
    }

    /// <summary>
    /// 玩家阵营
    /// </summary>
    public int FriendsCamp
    {
        get { return (int)serverFriendsData.camp; }
    }

    /// <summary>
    /// 玩家职业
    /// </summary>
    public int FriendsProp
    {
        get { return (int)serverFriendsData.prof; }
    }

    /// <summary>
    /// 玩家状态
    /// 1在线、0掉线
    /// </summary>
    public bool FriendsState
    {
        // Only a state of exactly 1 counts as online; 0 or any other value gives false.
        get { return (serverFriendsData.state == 1); }
    }

    /// <summary>
    /// 是否已经点赞
    /// 1已经点赞、0未点赞
    /// </summary>
    public bool FriendsPraise
    {
        // Same rule as FriendsState: a thumb_up of 1 means the player has already liked this
        // friend, and any other value gives false.
        get { return (serverFriendsData.thumb_up == 1); }
    }

    /// <summary>
    /// 获得的点赞数量
    /// </summary>
    public int FriendsPraiseNum
    {
        get { return (int)serverFriendsData.by_thumb_up; }
    }

    /// <summary>
    /// 好友在线玩家所处场景
    /// </summary>
    public int FriendsSceneID
    {
        get { return (int)serverFriendsData.scene_id; }
    }

    /// <summary>
    /// 仇人名称的唯一ID
    /// </summary>
    public UInt64 EnemyID
    {
        get { return serverEnemyData.uid; }
    }

    /// <summary>
    /// 仇人名称
    /// </summary>
    public string EnemyName
    {
        get { return serverEnemyData.name; }
    }

    /// <summary>
    /// 仇人等级
    /// </summary>
    public int EnemyLev
    {
        get { return (int)serverEnemyData.lev; }
    }

    /// <summary>
    /// 仇人阵营
    /// </summary>
    public int EnemyCamp
    {
        get { return (int)serverEnemyData.camp; }
    }

    /// <summary>
    /// 仇人职业
    /// </summary>
    public int EnemyProp
    {
        get { return (int)serverEnemyData.prof; }
    }

    /// <summary>
    /// 仇人所处场景ID
    /// </summary>
    public int EnemySceneID
    {
        get { return (int)serverEnemyData.scene_id; }
    }

    /// <summary>
    /// 仇人状态
    /// 1在线、0掉线
    /// </summary>
    public bool EnemyState
    {
        // Only instances built from enemy_info can answer; state 1 is online, anything else
        // offline.
        get { return (serverEnemyData.state == 1); }
    }

    /// <summary>
    /// 历史信息 时间
    /// </summary>
    public string HistoryTime
    {
        // The server time is narrowed to int before TimeStamp.TimeToString formats it, and a new
        // string is built on every read.
        get { return TimeStamp.TimeToString((int)serverHistoryData.time); }
    }

    /// <summary>
    /// 历史信息 类型 
    /// </summary>
    public HistoryState HistoryState
    {
        // The int is cast straight to HistoryState. C# does not check enum casts, so a
        // history_sort with no matching member passes through as that raw number.
        get { return (HistoryState)((int)serverHistoryData.history_sort); }
    }

    /// <summary>
    /// 历史信息 名字（预留信息）
    /// </summary>
    public string HistoryName
    {
        get { return serverHistoryData.object_name; }
    }

    /// <summary>
    /// 黑名单列表 黑名单玩家的UID
    /// </summary> 
    public UInt64 BlackListID
    {
        // Valid only for instances built from blacklist_list; other instances throw here.
        get { return serverBlackList.blacklist_uid; }
    }

    /// <summary>
    /// 黑名单列表 黑名单玩家名称
    /// </summary>
    public string BlackListName
    {
        get { return serverBlackList.blacklist_name; }
    }

    /// <summary>
    /// 黑名单列表 黑名单玩家的等级
    /// </summary>
    public int BlackListLev
    {
        get { return (int)serverBlackList.blacklist_lev; }
    }

    /// <summary>
    /// 黑名单列表 黑名单玩家职业
    /// </summary>
    public int BlackListProp
    {
        get { return (int)serverBlackList.blacklist_prof; }
    }
}

/// <summary>
/// MyFriends的好友逻辑显示数据类
/// </summary>
public class FriendsData : ActorData
{
    /// <summary>
    /// 服务端发过来的好友数据
    /// </summary>
    public FriendsData(friends_info _info)
    {
        // Copies each field once, so later changes to _info are not seen. Unlike MyFriendsInfo,
        // there is no null check, and a null _info throws NullReferenceException at this line.
        friendsID = _info.uid;
        friendsName = _info.name;
        friendsLev = _info.lev;
        friendsCamp = (int)_info.camp;
        friendsProp = (int)_info.prof;
        // A state of 1 becomes true (online); every other value becomes false.
        friendsState = (_info.state == 1);                     
        friendsPraise = (_info.thumb_up == 1);
        // Kept as uint here, while MyFriendsInfo.FriendsPraiseNum casts the same server value to
        // int.
        friendsPraiseNum = _info.by_thumb_up;
        friendsSceneID = (int)_info.scene_id;
    }   

    /// <summary>
    /// 好友名称的唯一ID
    /// </summary>
    public UInt64 friendsID;

    /// <summary>
    /// 好友名称
    /// </summary>
    public string friendsName;

    /// <summary>
    /// 好友等级
    /// </summary>
    public uint friendsLev;

    /// <summary>
    /// 好友阵营
    /// </summary>
    public int friendsCamp;

    /// <summary>
    /// 好友职业
    /// </summary>
    public int friendsProp;

    /// <summary>
    /// 好友上线状态
    /// </summary>
    public bool friendsState;

    /// <summary>
    /// 是否已经点赞
    /// </summary>
    public bool friendsPraise;  

    /// <summary>
    /// 获得的点赞数量
    /// </summary>
    public uint friendsPraiseNum;

    /// <summary>
    /// 好友在线玩家所处场景
    /// </summary>
    public int friendsSceneID;

}

/// <summary>
/// MyFriends的仇人逻辑显示数据类
/// </summary>
public class EnemyData : ActorData
{
    /// <summary>
    ///  服务端发来的仇人数据
    /// </summary>
    public EnemyData(enemy_info _info)
    {
        // Same copy-once mapping as FriendsData, without the like flag and like count; a null
        // _info throws here too.
        enemyID = _info.uid;
        enemyName = _info.name;
        enemyLev = _info.lev;
        enemyCamp = (int)_info.camp;
        enemyProp = (int)_info.prof;
        enemyState = (_info.state == 1);
        enemySceneID = (int)_info.scene_id;
    }  

    /// <summary>
    /// 仇人名称的唯一ID
    /// </summary>
    public UInt64 enemyID;

    /// <summary>
    /// 仇人名称
    /// </summary>
    public string enemyName;

    /// <summary>
    /// 仇人等级
    /// </summary>
    public uint enemyLev;

    /// <summary>
    /// 仇人阵营
    /// </summary>
    public int enemyCamp;

    /// <summary>
    /// 仇人职业
    /// </summary>
    public int enemyProp;

    /// <summary>
    /// 仇人上线状态
    /// </summary>
    public bool enemyState;
 
    /// <summary>
    /// 仇人所处场景ID
    /// </summary>
    public int enemySceneID;
}

/// <summary>
/// MyFriends的黑名单数据类
/// </summary>
public class BlacklistData : ActorData
{
    public BlacklistData(blacklist_list _info)
    {
        // The blacklist record has no camp, state or scene, so only the id, name, level and class
        // are copied.
        blackListID = _info.blacklist_uid;
        blackListName = _info.blacklist_name;
        blackListLev = _info.blacklist_lev;
        blackListProp = (int)_info.blacklist_prof;
    }

    public UInt64 blackListID;

    public string blackListName;

    public uint blackListLev;

    public int blackListProp;
}

/// <summary>
/// MyFriends的历史信息数据类
/// </summary>
public class HistoryData : ActorData
{
    /// <summary>
    ///  服务端发来的历史信息数据
    /// </summary>
    public HistoryData(history_info_list _info)
    {
        // The time is formatted once at construction, so historyTime is a fixed display string
        // rather than a number that can be compared or sorted.
        historyTime = TimeStamp.TimeToString((int)_info.time);
        historyName = _info.object_name;
        // Same unchecked enum cast as MyFriendsInfo.HistoryState.
        historyState = (HistoryState)((int)_info.history_sort);
    }

    /// <summary>
    /// 历史信息 时间
    /// </summary>
    public string historyTime;

    /// <summary>
    /// 历史信息 名字（预留信息）
    /// </summary>
    public string historyName;

    /// <summary>
    /// 历史信息 类型 
    /// </summary>
    public HistoryState historyState;
}

/// <summary>
/// MyFriends的推荐好友数据类
/// </summary>
public class RecommendData : ActorData
{
    /// <summary>
    /// 服务端发来的好友数据
    /// </summary>
    public RecommendData(relation_info _info)
    {
        // A recommendation carries no online state or scene, so only identity, level, camp and
        // class are copied.
        recommendFriendsID = _info.uid;
        recommendFriendsName = _info.name;
        recommendFriendsLev = _info.lev;
        recommendFriendsCamp = (int)_info.camp;
        recommendFriendsProp = (int)_info.prof;
    }

    /// <summary>
    /// 推荐好友名称的唯一ID
    /// </summary>
    public UInt64 recommendFriendsID;

    /// <summary>
    /// 推荐好友名称
    /// </summary>
    public string recommendFriendsName;

    /// <summary>
    /// 推荐好友等级
    /// </summary>
    public uint recommendFriendsLev;

    /// <summary>
    /// 推荐好友阵营
    /// </summary>
    public int recommendFriendsCamp;

    /// <summary>
    /// 推荐好友职业
    /// </summary>
    public int recommendFriendsProp;
}

/// <summary>
/// NPC逻辑显示数据类
/// </summary>
public class NpcData : ActorData
{
    public NpcData()
    {
	
	}
}
