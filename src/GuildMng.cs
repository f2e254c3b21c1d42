/*
 * Keeps the client-side copy of the main player's guild state and connects it to the server. Init
 * registers one handler per incoming guild message with MsgHander, and UnRegist removes the same
 * set. Each S2C_ handler casts the packet and copies its entries into a keyed FDictionary
 * (upserted) or a list (rebuilt per packet). When myGuildInfo exists, the handler passes that
 * collection on to it and then raises the matching System.Action so open windows can refresh. The
 * C2S_ methods wrap a GuildAction code and any arguments in an action packet and send it through
 * NetMsgMng. The red packet, wages and team dungeon flags live here too; Init, UnRegist and
 * SetGuildInfo each reset their own subset of this shared state.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;
using st.net.NetBase;
using FSM;


/// <summary>
/// One instance is kept per main player manager and reused through CreateNew, so handler
/// registration and state resets go through Init and UnRegist rather than the constructor.
/// </summary>
public class GuildMng
{

    /// <summary>
    /// All known guilds keyed by guildId; filled by S2C_GetGuildList and emptied only by a NEW list
    /// packet or by UnRegist.
    /// </summary>
    private FDictionary guildDic = new FDictionary();
    /// <summary>
    /// Members of the player's own guild keyed by memberID; entries are upserted by member packets
    /// and removed one at a time by MemberUpdate or all at once by SetGuildInfo.
    /// </summary>
    private FDictionary guildMemberDic = new FDictionary();
    /// <summary>
    /// Null until a public-info packet with a nonzero guild id arrives, and set back to null by
    /// Init and SetGuildInfo; every handler checks it before pushing data into it.
    /// </summary>
    protected GuildInfo myGuildInfo;
    /// <summary>
    /// Applicants waiting for approval; S2C_GetNewMemberList rebuilds it from scratch, so it only
    /// ever holds the latest packet's entries.
    /// </summary>
    protected System.Collections.Generic.List<GuildMemberData> newMemberList = new System.Collections.Generic.List<GuildMemberData>();
    /// <summary>
    /// Guild buildings keyed by buildingID, upserted by S2C_GetBuildingList.
    /// </summary>
    protected FDictionary buildingDic = new FDictionary();
    /// <summary>
    /// Donation records from the latest donation packet only; the list is cleared before each
    /// rebuild.
    /// </summary>
    protected System.Collections.Generic.List<GuildBuildingData> donateList = new System.Collections.Generic.List<GuildBuildingData>();
    /// <summary>
    /// Guild dungeons keyed by dungeonId, upserted by S2C_GetGuildDungeonList.
    /// </summary>
    protected FDictionary guildDungeonDic = new FDictionary();
    /// <summary>
    /// Dungeon trophy entries, also keyed by dungeonId, so a trophy packet entry replaces the
    /// earlier entry for the same dungeon.
    /// </summary>
    protected FDictionary guildSpoilsDic = new FDictionary();
    /// <summary>
    /// Damage ranking from the latest ranking packet only, in the order the server sent it.
    /// </summary>
    protected System.Collections.Generic.List<GuildDungeonData> damageList = new System.Collections.Generic.List<GuildDungeonData>();
    /// <summary>
    /// Dungeon entry states from the latest state packet only.
    /// </summary>
    protected System.Collections.Generic.List<GuildDungeonData> dungeonStateList = new System.Collections.Generic.List<GuildDungeonData>();
    /// <summary>
    /// Pending invitations, at most one per inviter UserName; added by S2C_GetInvitedData and
    /// removed by UpdateInvitedData or RemoveAllInvitedData.
    /// </summary>
    public System.Collections.Generic.List<GuildeInvitedData> guildeInvitedDataList = new System.Collections.Generic.List<GuildeInvitedData>();
    protected string notice = string.Empty;
    /// <summary>
    /// Starts at 10000 and UnRegist puts it back to 10000; S2C_GetDelateInfo overwrites it and
    /// compares it against DelateActionEnum.DEFAULTVOTES.
    /// </summary>
    protected int delateVotes = 10000;
    protected bool newMemberTip = false;
    /// <summary>
    /// Taken from the player manager in Init and cleared in UnRegist; S2C_GuildName writes the
    /// guild name through it.
    /// </summary>
    protected MainPlayerInfo mainPlayerInfo;

    public FDictionary GuildDic { get { return guildDic; } }
    public FDictionary GuildMemberDic { get { return guildMemberDic; } }
    public string Notice { get { return notice; } }
    public GuildInfo MyGuildInfo { get { return myGuildInfo; } }
    /// <summary>
    /// Writing this property, unlike writing the field, also refreshes the Union red point and
    /// notifies OnTipChangeEvent, so outside code should set the property.
    /// </summary>
    public bool NewMemberTip
    {
        get { return newMemberTip; }
        set
        {
            newMemberTip = value;
            GuildTip();
            if (OnTipChangeEvent != null)
            {
                OnTipChangeEvent();
            }
        }
    }
    public int DelateVotes { get { return delateVotes; } }
    public System.Action OnGetGuildListEvent;
    public System.Action OnUpdateMemberEvent;
    public System.Action OnUpdateNoticeEvent;
    public System.Action OnGetNewMemberEvent;
    public System.Action OnGetBuildingEvent;
    public System.Action OnGetDonateRecordEvent;
    public System.Action OnGetSpoilsEvent;
    public System.Action OnGetDungeonEvent;
    public System.Action OnGetDamageEvent;
    public System.Action OnGetStateEvent;
    public System.Action OnGetPublicEvent;
    public System.Action OnTipChangeEvent;
    public System.Action GuildeOperatorEvent;

    /// <summary>
    /// The first call builds a fresh manager. Later calls reuse _main.guildMng, calling UnRegist
    /// before Init so each handler stays registered only once. The new instance is only returned,
    /// so the caller has to store it in _main.guildMng for the reuse path to be taken next time.
    /// </summary>
    public static GuildMng CreateNew(MainPlayerMng _main)
    {
        if (_main.guildMng == null)
        {
            GuildMng mng = new GuildMng();
            mng.Init(_main);
            return mng;
        }
        else
        {
            _main.guildMng.UnRegist();
            _main.guildMng.Init(_main);
            return _main.guildMng;
        }
    }

    /// <summary>
    /// Must follow UnRegist when an instance is reused, because it registers the handlers again.
    /// Init does not clear guildDic or the invitation list; UnRegist does that.
    /// </summary>
    protected void Init(MainPlayerMng _main)
    {
        // Stored before any handler can run, since S2C_GuildName dereferences it.
        mainPlayerInfo = _main.MainPlayerInfo;

        MsgHander.Regist(53521, S2C_GetGuildList);
        MsgHander.Regist(53522, S2C_GetGuildMember);
        MsgHander.Regist(53524, S2C_GuildPublicInfo);
        MsgHander.Regist(53523, S2C_GetNewMemberList);
        MsgHander.Regist(53525, S2C_Succeed);
        MsgHander.Regist(53560, S2C_GuildNotice);
        MsgHander.Regist(53531,S2C_DonateRecord);
        MsgHander.Regist(53530, S2C_GetBuildingList);
        MsgHander.Regist(53532, S2C_GetGuildDungeonList);
        MsgHander.Regist(53533, S2C_GetSpoilsList);
        MsgHander.Regist(53535, S2C_Damage);
        MsgHander.Regist(53534, S2C_DungeonState);
        MsgHander.Regist(53559, S2C_GuildName);
        MsgHander.Regist(53569, S2C_NewMemberTip);
        MsgHander.Regist(53617, S2C_GetPosition);
        MsgHander.Regist(53529, S2C_GetInvitedData);
        MsgHander.Regist(53632, S2C_GetDelateInfo);
        MsgHander.Regist(53641, S2C_GotRedBoxTimes);
        MsgHander.Regist(53654, S2C_GotRedBoxInfo);
        MsgHander.Regist(53648, S2C_GotRedBoxResult);
        MsgHander.Regist(53649, S2C_GetGuildNewDungeonList);
        MsgHander.Regist(53650, S2C_DungeonPlayerInfo);
        MsgHander.Regist(53652, S2C_GuildPlayerGotTips);



        // Wipes the per-guild data. The field is written directly, so no red-point refresh or tip
        // event fires here.
        myGuildInfo = null;
        guildMemberDic.Clear();
        guildSpoilsDic.Clear();
        guildDungeonDic.Clear();
        buildingDic.Clear();
        newMemberTip = false;
        // Test has no body, so this call does nothing.
        Test();

        // The same defaults that UnRegist applies, so a reused instance starts from the same
        // values as a new one.
        HasSendWages = false;
        GuildRanking = 0;
        HasGuildRankReward = false;
        RedBoxTimes = 0;
        HasRedBox = true;
        FirstRequestTeamInfo = true;
        HasDisplayGuildBtn = false;
        FirstOpenWnd = true;
        guildNewDungeonDic.Clear();
        guildNewDungeonPlayerDic.Clear();
        
    }

    /// <summary>
    /// Each UnRegist call uses the same message id and method group as its Regist call in Init.
    /// Delegates bound to the same method on the same instance compare equal, so this removes
    /// exactly what Init added.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(53521, S2C_GetGuildList);
        MsgHander.UnRegist(53522, S2C_GetGuildMember);
        MsgHander.UnRegist(53524, S2C_GuildPublicInfo);
        MsgHander.UnRegist(53523, S2C_GetNewMemberList);
        MsgHander.UnRegist(53525, S2C_Succeed);
        MsgHander.UnRegist(53560, S2C_GuildNotice);
        MsgHander.UnRegist(53531,S2C_DonateRecord);
        MsgHander.UnRegist(53530,  S2C_GetBuildingList);
        MsgHander.UnRegist(53532, S2C_GetGuildDungeonList);
        MsgHander.UnRegist(53533, S2C_GetSpoilsList);
        MsgHander.UnRegist(53535, S2C_Damage);
        MsgHander.UnRegist(53534, S2C_DungeonState);
        MsgHander.UnRegist(53559, S2C_GuildName);
        MsgHander.UnRegist(53569, S2C_NewMemberTip);
        MsgHander.UnRegist(53617, S2C_GetPosition);
        MsgHander.UnRegist(53529, S2C_GetInvitedData);
        MsgHander.UnRegist(53632, S2C_GetDelateInfo);
        MsgHander.UnRegist(53641, S2C_GotRedBoxTimes);
        MsgHander.UnRegist(53654, S2C_GotRedBoxInfo);
        MsgHander.UnRegist(53648, S2C_GotRedBoxResult);
        MsgHander.UnRegist(53649, S2C_GetGuildNewDungeonList);
        MsgHander.UnRegist(53650, S2C_DungeonPlayerInfo);
        MsgHander.UnRegist(53652, S2C_GuildPlayerGotTips);
        // Member, building and dungeon data are not cleared here; the Init that follows in
        // CreateNew clears them.
        guildDic.Clear();
        guildeInvitedDataList.Clear();
        delateVotes = 10000;
        mainPlayerInfo = null;

        HasSendWages = false;
        GuildRanking = 0;
        HasGuildRankReward = false;
        RedBoxTimes = 0;
        HasRedBox = true;
        FirstRequestTeamInfo = true;
        HasDisplayGuildBtn = false;
        FirstOpenWnd = true;
        guildNewDungeonDic.Clear();
        guildNewDungeonPlayerDic.Clear();
    }


    #region 收到服务器消息

    /// <summary>
    /// Updates the list of all guilds. A packet whose guild_state is NEW replaces the list; any
    /// other state merges into it. Example: guildDic holds ids 1 and 2 and a non-NEW packet carries
    /// 2 and 3; the result is 1, 2 (replaced) and 3. The same packet with NEW leaves only 2 and 3.
    /// </summary>
    protected void S2C_GetGuildList(st.net.NetBase.Pt pt)
    {
        pt_all_guild_list_info_d111 info = pt as pt_all_guild_list_info_d111;
        if (info != null)
        {
            if (info.guild_state == (uint)UpdateGuildState.NEW)
            {
                guildDic.Clear();
            }

            foreach (guild_info_list gl in info.guild_info_list)
            {
                GuildData data = new GuildData(gl);
                // Updating the value under the indexer after the ContainsKey check keeps a
                // duplicate id from throwing in Add; the last entry with a given id wins.
                if (!guildDic.ContainsKey(data.guildId))
                {
                    guildDic.Add(data.guildId, data);
                }
                else
                {
                    guildDic[data.guildId] = data;
                }
            }

            if (OnGetGuildListEvent != null)
            {
                OnGetGuildListEvent();
            }
        }
    }

    /// <summary>
    /// Upserts members and never clears, so a member that is missing from a packet stays listed
    /// until MemberUpdate or SetGuildInfo removes them.
    /// </summary>
    protected void S2C_GetGuildMember(st.net.NetBase.Pt pt)
    {
        pt_guild_member_info_d112 info = pt as pt_guild_member_info_d112;
        if (info != null)
        {
            foreach (guild_member_list ml in info.guild_member_list)
            {
                GuildMemberData data = new GuildMemberData(ml);
                if (!guildMemberDic.ContainsKey(data.memberID))
                {
                    guildMemberDic.Add(data.memberID, data);
                }
                else
                {
                    guildMemberDic[data.memberID] = data;
                }
            }

            if (myGuildInfo != null)
            {
                // Passes the whole dictionary rather than only the changed entries, so GuildInfo
                // sees the merged state.
                myGuildInfo.UpdateGuildMember(guildMemberDic);
            }

            if (OnUpdateMemberEvent != null)
            {
                OnUpdateMemberEvent();
            }
        }
    }

    /// <summary>
    /// A guild_id of 0 ends the handler, so a player with no guild never gets a myGuildInfo from
    /// this packet. The first valid packet creates the GuildInfo, and later packets update that
    /// same object in place so references held elsewhere stay valid.
    /// </summary>
    protected void S2C_GuildPublicInfo(st.net.NetBase.Pt pt)
    {
        pt_guild_commonality_d114 info = pt as pt_guild_commonality_d114;//工会公共信息
        if (info.guild_id == 0)
            return;
        if (info != null)
        {
            GuildData data = new GuildData(info);
            if (myGuildInfo == null)
            {
                GuildInfo gInfo = new GuildInfo(data);
                myGuildInfo = gInfo;
            }
            else
            {
                myGuildInfo.UpdateServerData(data);
            }
            if (OnGetPublicEvent != null)
            {
                OnGetPublicEvent();
            }
        }
    }

    /// <summary>
    /// The list is cleared before the cast, so each packet fully replaces the pending applicants.
    /// </summary>
    protected void S2C_GetNewMemberList(st.net.NetBase.Pt pt)
    {
        newMemberList.Clear();
        pt_members_entry_d113 info = pt as pt_members_entry_d113;//待审批列表
        if (info != null)
        {
            for (int i = 0; i < info.guild_members_entry_list.Count; i++)
            {
                GuildMemberData data = new GuildMemberData(info.guild_members_entry_list[i]);
                newMemberList.Add(data);
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdateNewMember(newMemberList);
            }

            if (OnGetNewMemberEvent != null)
            {
                OnGetNewMemberEvent();
            }
        }
    }

    /// <summary>
    /// The notice text is kept in this manager as well, so Notice can be read even while
    /// myGuildInfo is null.
    /// </summary>
    protected void S2C_GuildNotice(st.net.NetBase.Pt pt)
    {
        pt_guild_notice_d138 info = pt as pt_guild_notice_d138;//更新公告
        if (info != null)
        {
            notice = info.data;
            if (myGuildInfo != null)
            {
                myGuildInfo.UpdateNotice(info.data);
            }

            if (OnUpdateNoticeEvent != null)
            {
                OnUpdateNoticeEvent();
            }
        }
    }

    /// <summary>
    /// Upserts buildings by buildingID; buildings not mentioned keep their previous data.
    /// </summary>
    protected void S2C_GetBuildingList(st.net.NetBase.Pt _pt)
    {
        pt_guild_building_list_d11a info = _pt as pt_guild_building_list_d11a;//更新建筑物
        if (info != null)
        {
            for (int i = 0; i < info.guild_building_list.Count; i++)
            {
                GuildBuildingData data = new GuildBuildingData(info.guild_building_list[i]);
                if (!buildingDic.ContainsKey(data.buildingID))
                {
                    buildingDic.Add(data.buildingID, data);
                }
                else
                {
                    buildingDic[data.buildingID] = data;
                }
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataBuilding(buildingDic);
            }

            if (OnGetBuildingEvent != null)
            {
                OnGetBuildingEvent();
            }
        }
    }

    /// <summary>
    /// Donation records are not keyed: the list is emptied and refilled in packet order each time.
    /// </summary>
    protected void S2C_DonateRecord(st.net.NetBase.Pt _pt)
    {
        donateList.Clear();
        pt_donation_record_list_d11b info = _pt as pt_donation_record_list_d11b;
        if (info != null)
        {
            for (int i = 0; i < info.donation_record_list.Count; i++)
            {
                GuildBuildingData data = new GuildBuildingData(info.donation_record_list[i]);
                donateList.Add(data);
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataDonateRecord(donateList);
            }

            if (OnGetDonateRecordEvent != null)
            {
                OnGetDonateRecordEvent();
            }
        }
    }

    /// <summary>
    /// Upserts guild dungeons by dungeonId and hands the whole dictionary to GuildInfo.
    /// </summary>
    public void S2C_GetGuildDungeonList(st.net.NetBase.Pt _pt)
    {
        pt_guild_copy_list_d11c info = _pt as pt_guild_copy_list_d11c;
        if (info != null)
        {
            for (int i = 0; i < info.guild_copy_list.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_list[i]);
                if (!guildDungeonDic.ContainsKey(data.dungeonId))
                {
                    guildDungeonDic.Add(data.dungeonId, data);
                }
                else
                {
                    guildDungeonDic[data.dungeonId] = data;
                }
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataDungeonList(guildDungeonDic);
            }

            if (OnGetDungeonEvent != null)
            {
                OnGetDungeonEvent();
            }
        }
    }

    /// <summary>
    /// Same upsert pattern as the dungeon list, but built from the trophy list and stored in
    /// guildSpoilsDic.
    /// </summary>
    public void S2C_GetSpoilsList(st.net.NetBase.Pt _pt)
    {
        pt_guild_copy_trophy_d11d info = _pt as pt_guild_copy_trophy_d11d;
        if (info!= null)
        {
            for (int i = 0; i < info.guild_copy_trophy_list.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_trophy_list[i]);
                if (!guildSpoilsDic.ContainsKey(data.dungeonId))
                {
                    guildSpoilsDic.Add(data.dungeonId, data);
                }
                else
                {
                    guildSpoilsDic[data.dungeonId] = data;
                }
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataSpoils(guildSpoilsDic);
            }

            if (OnGetSpoilsEvent != null)
            {
                OnGetSpoilsEvent();
            }
        }
    }

    /// <summary>
    /// Rebuilds the damage ranking in the order received; an empty ranking packet leaves the list
    /// empty.
    /// </summary>
    protected void S2C_Damage(st.net.NetBase.Pt _pt)
    {
        damageList.Clear();
        pt_guild_copy_damage_ranking_d11f info = _pt as pt_guild_copy_damage_ranking_d11f;
        if (info != null)
        {
            for (int i = 0; i < info.guild_copy_damage_ranking.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_damage_ranking[i]);
                damageList.Add(data);
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataDamage(damageList);
            }

            if (OnGetDamageEvent != null)
            {
                OnGetDamageEvent();
            }
        }
    }

    /// <summary>
    /// Rebuilds the dungeon entry states from scratch on every packet.
    /// </summary>
    protected void S2C_DungeonState(st.net.NetBase.Pt _pt)
    {
        dungeonStateList.Clear();
        pt_guild_copy_enter_d11e info = _pt as pt_guild_copy_enter_d11e;
        if (info != null)
        {
            for (int i = 0; i < info.guild_copy_enter_list.Count; i++)
            {
                GuildDungeonData data = new GuildDungeonData(info.guild_copy_enter_list[i]);
                dungeonStateList.Add(data);
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataState(dungeonStateList);
            }

            if (OnGetStateEvent != null)
            {
                OnGetStateEvent();
            }
        }
    }

    /// <summary>
    /// Depends on Init having set mainPlayerInfo; after UnRegist that field is null until Init runs
    /// again.
    /// </summary>
    protected void S2C_GuildName(st.net.NetBase.Pt _pt)
    {
        pt_guild_name_d137 info = _pt as pt_guild_name_d137;
        if(info != null)
        {
            mainPlayerInfo.UpdateGuildName(info.guild_name);
        }
    }

    /// <summary>
    /// Processes a batch of completed guild operations. Each entry is tested against every action
    /// value on its own. DELATE and OUTTED pass success_data to MemberUpdate as a member id.
    /// DISMISS returns to the main guild window, CHANGEMEMBER wipes the local guild state, and JOIN
    /// reopens the main window. GuildeOperatorEvent fires once after the whole batch, not once per
    /// entry.
    /// </summary>
    protected void S2C_Succeed(st.net.NetBase.Pt _pt)
    {
        pt_guild_succeed_d115 info = _pt as pt_guild_succeed_d115;
        if (info != null)
        {
            for(int i = 0;i<info.get_success_list.Count;i++)
            {
                // success_data is read as the id of the member affected. If it is the main player,
                // MemberUpdate resets the whole guild state instead of removing one entry.
                if(info.get_success_list[i].success_action== (uint)GuildOperatorSucceed.DELATE)
                {
                    MemberUpdate(info.get_success_list[i].success_data);
                }

                if (info.get_success_list[i].success_action == (uint)GuildOperatorSucceed.OUTTED)
                {
                    MemberUpdate(info.get_success_list[i].success_data);
                }
               
               if(info.get_success_list[i].success_action== (uint)GuildOperatorSucceed.DISMISS)
                {
                    GameCenter.uIMng.ReleaseGUI(GUIType.GUILDCREATE);
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN);
                    
                }

                if (info.get_success_list[i].success_action == (uint)GuildOperatorSucceed.CHANGEMEMBER)
                {
                    SetGuildInfo();
                }

                // The main window is released first when it is already open, so SwitchToUI builds
                // it again with the new guild's data instead of showing the old instance.
                if (info.get_success_list[i].success_action == (uint)GuildOperatorSucceed.JOIN)
                {
                    GameCenter.uIMng.ReleaseGUI(GUIType.GUILDCREATE);
                    if (GameCenter.uIMng.GetGui<GuildMainWnd>() != null)
                    {
                        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDMAIN);
                    }
                    GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN);
                }

            }

            if(GuildeOperatorEvent!=null)
            {
                GuildeOperatorEvent();
            }
        }
    }

    /// <summary>
    /// Any packet of this type sets the tip. Only the property setter clears it again, for example
    /// through SetGuildInfo.
    /// </summary>
    protected void S2C_NewMemberTip(st.net.NetBase.Pt _pt)
    {
        pt_guild_member_verify_d141 info = _pt as pt_guild_member_verify_d141;
        if (info != null)
        {
            NewMemberTip = true;
            GuildTip();
        }
    }

    /// <summary>
    /// The position is ignored when myGuildInfo is null, so it is not buffered for a GuildInfo
    /// created later.
    /// </summary>
    protected void S2C_GetPosition(st.net.NetBase.Pt _pt)
    {
        pt_guild_post_d171 info = _pt as pt_guild_post_d171;
        if (info != null)
        {
            if (myGuildInfo != null)
            {
                myGuildInfo.UpdatePosition((int)info.post_id);
            }
        }
    }

    protected void Test()
    {
    }

    /// <summary>
    /// Adds an invitation unless one from the same UserName is already listed, so a repeated invite
    /// from one inviter keeps the first entry. UpdateInvitedDataEvent fires whether or not anything
    /// was added.
    /// </summary>
    protected void S2C_GetInvitedData(st.net.NetBase.Pt _pt)
    {
        pt_invite_join_guild_d119 info = _pt as pt_invite_join_guild_d119;//更新受邀加入工会的信息
        GuildeInvitedData data = new GuildeInvitedData(info);
        if (data != null)
        {
            GuildeInvitedData tempData = guildeInvitedDataList.Find(temp => { return string.Equals(data.UserName, temp.UserName); });
            if (tempData == null)
            {
                guildeInvitedDataList.Add(data);
            }
        }

        if (UpdateInvitedDataEvent != null)
        {
            UpdateInvitedDataEvent();
        }
    }

    /// <summary>
    /// Stores the vote count from the impeachment packet. Any value other than DEFAULTVOTES opens
    /// the impeachment window, so a packet carrying the default value only updates DelateVotes.
    /// </summary>
    protected void S2C_GetDelateInfo(st.net.NetBase.Pt _pt)
    {
        pt_guild_impeach_president_d180 info = _pt as pt_guild_impeach_president_d180;//投票弹劾会长投票信息
        if (info != null)
        {
            delateVotes = (int)info.guild_impeach_president_poll;
            if (delateVotes != (int)DelateActionEnum.DEFAULTVOTES)
            {
                GameCenter.uIMng.GenGUI(GUIType.CHAIRMANDELATEWND, true);
            }
        }
    }
    #endregion

    #region 向服务端发消息
    /// <summary>
    /// The generic senders differ only in payload shape: pt_action_d002 carries just the action,
    /// pt_action_int_d003 one ulong, pt_action_two_int_d012 two ulongs, and pt_action_string_d004
    /// one string. The GuildAction value is cast to int for the action field.
    /// </summary>
    public void C2S_NoDataAsk(GuildAction _action)
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (int)_action;
        NetMsgMng.SendMsg(req);  
    }

    public void C2S_OneDataAsk(GuildAction _action, ulong _dataOne)
    {
        pt_action_int_d003 req = new pt_action_int_d003();
        req.action = (int)_action;
        req.data = (ulong)_dataOne;
        NetMsgMng.SendMsg(req);
    }

    public void C2S_TwoDataAsk(GuildAction _action, ulong _dataOne, ulong _dataTwo)
    {
        pt_action_two_int_d012 req = new pt_action_two_int_d012();
        req.action = (int)_action;
        req.data_One = (ulong)_dataOne;
        req.data_Two = (ulong)_dataTwo;
        NetMsgMng.SendMsg(req);
    }

    public void C2S_StringAsk(GuildAction _action, string _str)
    {
        pt_action_string_d004 req = new pt_action_string_d004();
        req.action = (int)_action;
        req.data = _str;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// Sends the same packet shape as C2S_OneDataAsk, with the invited user id as its data.
    /// </summary>
    public void C2S_JoinUs(GuildAction _action, ulong _invitedUserID)
    {
        pt_action_int_d003 req = new pt_action_int_d003();
        req.action = (int)_action;
        req.data = _invitedUserID;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// Sends the same packet shape as C2S_StringAsk, with the guild name as its data.
    /// </summary>
    public void C2S_RequireJoinUs(GuildAction _action, string _guildeName)
    {
        pt_action_string_d004 req = new pt_action_string_d004();
        req.action = (int)_action;
        req.data = _guildeName;
        NetMsgMng.SendMsg(req);
    }

    /// <summary>
    /// Asks for the vote state; the reply is handled by S2C_GetDelateInfo.
    /// </summary>
    public void C2S_AskDelateInfo()
    {
        pt_action_d002 req = new pt_action_d002();
        req.action = (int)GuildAction.REQUEST_DELATE_INFO;
        NetMsgMng.SendMsg(req);
    }

    public void C2S_DelateChairman(ulong _data)
    {
        pt_action_int_d003 req = new pt_action_int_d003();
        req.action = (int)GuildAction.DELATE_CHAIRMAN;
        req.data = _data;
        NetMsgMng.SendMsg(req);
    }

    #endregion

    /// <summary>
    /// Set by S2C_GotRedBoxTimes and reset to false in Init and UnRegist.
    /// </summary>
    protected bool hasSendWages = false;
    public bool HasSendWages
    {
        get { return hasSendWages; }
        set { hasSendWages = value; }
    }
    protected int redBoxTimes = 0;
    public int RedBoxTimes
    {
        get { return redBoxTimes; }
        set { redBoxTimes = value; }
    }
    /// <summary>
    /// Starts true and is reset to true in Init and UnRegist; S2C_GotRedBoxTimes sets it from the
    /// packet's red_packet_state.
    /// </summary>
    protected bool hasRedBox = true;
    public bool HasRedBox
    {
        get { return hasRedBox; }
        set { hasRedBox = value; }
    }
    protected int redBoxResult = 0;
    public int RedBoxResult
    {
        get { return redBoxResult; }
        set { redBoxResult = value; }
    }
    /// <summary>
    /// This field and the ones below it, up to SendDiamond, are filled only by S2C_GotRedBoxInfo
    /// and are not reset by Init or UnRegist.
    /// </summary>
    protected ulong hasUID = 0;
    public ulong HasUID
    {
        get { return hasUID; }
        set { hasUID = value; }
    }
    protected string name = string.Empty;
    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    protected int prof = 0;
    public int Prof
    {
        get { return prof; }
        set { prof = value; }
    }
    protected int hasRestRedCount = 0;
    public int HasRestRedCount
    {
        get { return hasRestRedCount; }
        set { hasRestRedCount = value; }
    }
    protected int sendDiamond = 0;
    public int SendDiamond
    {
        get { return sendDiamond; }
        set { sendDiamond = value; }
    }
    public System.Action OnGuildRedBoxTimerUpdate;
    public System.Action OnGuildRedBoxInfoUpdate;
    public System.Action OnGuildRedBoxResultUpdate;

    /// <summary>
    /// One packet sets five values: the remaining count and the guild rank are copied as numbers,
    /// and the three flags are true only when their state field equals the matching CAN value.
    /// OnGuildRedBoxTimerUpdate fires after all five are written.
    /// </summary>
    protected void S2C_GotRedBoxTimes(st.net.NetBase.Pt _info)
    {
        pt_red_packet_surplus_time_d189 info = _info as pt_red_packet_surplus_time_d189;
        if (info != null)
        {
            RedBoxTimes = (int)info.surplus_time;
            HasRedBox = (info.red_packet_state == (uint)RedBoxStateEnum.CAN);
            HasSendWages = (info.guild_payoff_state == (uint)SendWagesEnum.CAN);
            GuildRanking = (int)info.guild_rank;
            HasGuildRankReward = info.guild_ranklist_state == (uint)RankRewardStateEnum.CAN;
            if (OnGuildRedBoxTimerUpdate != null)
            {
                OnGuildRedBoxTimerUpdate();
            }
        }
    }

    /// <summary>
    /// Copies the red packet sender's uid, name, prof, balance and sendnumber, then raises
    /// OnGuildRedBoxInfoUpdate.
    /// </summary>
    protected void S2C_GotRedBoxInfo(st.net.NetBase.Pt _info)
    {
        pt_send_red_packet_info_d196 info = _info as pt_send_red_packet_info_d196;
        if (info != null)
        {
            HasUID = info.uid;
            Name = info.name;
            Prof = (int)info.prof;
            HasRestRedCount = (int)info.balance;
            SendDiamond = (int)info.sendnumber;
            if (OnGuildRedBoxInfoUpdate != null)
            {
                OnGuildRedBoxInfoUpdate();
            }
        }
    }

    /// <summary>
    /// Switches to the result window before storing packet_rewards_num, so listeners should read
    /// RedBoxResult when OnGuildRedBoxResultUpdate fires.
    /// </summary>
    protected void S2C_GotRedBoxResult(st.net.NetBase.Pt _info)
    {
        pt_red_packet_rewards_d190 info = _info as pt_red_packet_rewards_d190;
        if (info != null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDREDBOXRESULT);
            RedBoxResult = (int)info.packet_rewards_num;
            if (OnGuildRedBoxResultUpdate != null)
            {
                OnGuildRedBoxResultUpdate();
            }
        }
    }

    /// <summary>
    /// Written by S2C_GotRedBoxTimes from guild_rank and reset to 0 in Init and UnRegist.
    /// </summary>
    protected int guildRanking = 0;
    /// <summary>
    /// 军团排名
    /// </summary>
    public int GuildRanking
    {
        get { return guildRanking; }
        set { guildRanking = value; }
    }
    protected bool hasGuildRankReward = false;
    /// <summary>
    /// 领取军团奖励
    /// </summary>
    public bool HasGuildRankReward
    {
        get { return hasGuildRankReward; }
        set { hasGuildRankReward = value; }
    }
    /// <summary>
    /// Written from call_upon_id by S2C_GetGuildNewDungeonList.
    /// </summary>
    protected int selectIndexID = 0;
    public int SelectIndexID
    {
        get { return selectIndexID; }
        set { selectIndexID = value; }
    }
    /// <summary>
    /// True when the team dungeon packet carries a nonzero join_scene_id.
    /// </summary>
    protected bool hasDungeonScene = false;
    public bool HasDungeonScene
    {
        get { return hasDungeonScene; }
        set { hasDungeonScene = value; }
    }
    protected ulong callPlayerID = 0;
    public ulong CallPlayerID
    {
        get { return callPlayerID; }
        set { callPlayerID = value; }
    }


    /// <summary>
    /// Team dungeon entries keyed by indexId; cleared by Init, UnRegist and SetGuildInfo.
    /// </summary>
    protected FDictionary guildNewDungeonDic = new FDictionary();
    public System.Action OnGetNewDungeonEvent;

    /// <summary>
    /// Stores the current call selection, scene flag and caller uid, then upserts team dungeon
    /// entries by indexId. Entries that are missing from the packet stay in the dictionary.
    /// </summary>
    public void S2C_GetGuildNewDungeonList(st.net.NetBase.Pt _pt)
    {
        pt_guild_team_copy_info_d191 info = _pt as pt_guild_team_copy_info_d191;
        if (info != null)
        {
            SelectIndexID = (int)info.call_upon_id;
            HasDungeonScene = (!(info.join_scene_id == 0));
            CallPlayerID = info.call_upon_uid;
            for (int i = 0; i < info.guild_team_copy_list.Count; i++)
            {
                GuildNewDungeonData data = new GuildNewDungeonData(info.guild_team_copy_list[i]);
                if (!guildNewDungeonDic.ContainsKey(data.indexId))
                {
                    guildNewDungeonDic.Add(data.indexId, data);
                }
                else
                {
                    guildNewDungeonDic[data.indexId] = data;
                }
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataNewDungeonList(guildNewDungeonDic);
            }

            if (OnGetNewDungeonEvent != null)
            {
                OnGetNewDungeonEvent();
            }
        }
    }

    /// <summary>
    /// Reset to true by Init and UnRegist.
    /// </summary>
    protected bool firstRequestTeamInfo = true;
    public bool FirstRequestTeamInfo
    {
        get { return firstRequestTeamInfo; }
        set { firstRequestTeamInfo = value; }
    }

    /// <summary>
    /// Set true whenever the team roster changes and false when the main player leaves the team or
    /// the guild state is wiped.
    /// </summary>
    protected bool hasDisplayGuildBtn = false;
    public bool HasDisplayGuildBtn
    {
        get { return hasDisplayGuildBtn; }
        set { hasDisplayGuildBtn = value; }
    }
    /// <summary>
    /// Ensures the team window opens only once per team membership: S2C_DungeonPlayerInfo clears it
    /// after opening the window and sets it again when the main player is removed.
    /// </summary>
    protected bool firstOpenWnd = true;
    public bool FirstOpenWnd
    {
        get { return firstOpenWnd; }
        set { firstOpenWnd = value; }
    }



    /// <summary>
    /// Team dungeon roster keyed by player uid; IsGuildDungeonTeam looks up the main player here.
    /// </summary>
    protected FDictionary guildNewDungeonPlayerDic = new FDictionary();
    public System.Action OnGetDungeonPlayerEvent;
    /// <summary>
    /// Applies roster changes by crudState. ADD inserts a player only if absent, and for the main
    /// player while FirstOpenWnd is true it opens the apply window (chairman or vice chairman) or
    /// the player window. DELETENEW removes a player; if that player is the main player, it closes
    /// both windows and empties the whole roster. CHANGE upserts. Example: the main player is added
    /// with FirstOpenWnd true, so a window opens and FirstOpenWnd turns false; a later ADD for
    /// another member only inserts.
    /// </summary>
    protected void S2C_DungeonPlayerInfo(st.net.NetBase.Pt _pt)
    {
        pt_guild_team_info_d192 info = _pt as pt_guild_team_info_d192;
        if (info != null)
        {
            for (int i = 0; i < info.guild_team_list.Count; i++)
            {
                GuildNewDungeonData data = new GuildNewDungeonData(info.guild_team_list[i]);
                if (data.crudState == (int)UpdateGuildState.ADD)
                {
                    if (FirstOpenWnd)
                    {
                        if (data.uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                        {
                            // Reads the position through GameCenter.guildMng rather than this
                            // instance, so that manager's MyGuildInfo must already be set when the
                            // main player is added.
                            if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONAPPLY);
                            }
                            else
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.GUILDDUNGEONPLAYER);
                            }
                            HasDisplayGuildBtn = true;
                            FirstOpenWnd = false;
                        }
                    }

                    // ADD never overwrites an existing entry; only CHANGE replaces data for a uid
                    // that is already present.
                    if (!guildNewDungeonPlayerDic.ContainsKey(data.uid))
                    {
                        guildNewDungeonPlayerDic.Add(data.uid, data);
                    }
                }
                if (data.crudState == (int)UpdateGuildState.DELETENEW)
                {
                    if (guildNewDungeonPlayerDic.ContainsKey(data.uid))
                    {
                        guildNewDungeonPlayerDic.Remove(data.uid);
                        HasDisplayGuildBtn = true;
                    }
                    if (data.uid == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
                    {
                        if (GameCenter.uIMng.GetGui<GuildDungeonPlayerWnd>() != null)
                        {
                            GameCenter.uIMng.ReleaseGUI(GUIType.GUILDDUNGEONPLAYER);
                        }
                        if (GameCenter.uIMng.GetGui<GuildDungeonApplyWnd>() != null)
                        {
                            GameCenter.uIMng.ReleaseGUI(GUIType.GUILDDUNGEONAPPLY);
                        }
                        // Leaving the team drops every other member too, because this client only
                        // tracks a roster it belongs to.
                        guildNewDungeonPlayerDic.Clear();
                        HasDisplayGuildBtn = false;
                        FirstOpenWnd = true;
                    }
                }
                if (data.crudState == (int)UpdateGuildState.CHANGE)
                {
                    if (!guildNewDungeonPlayerDic.ContainsKey(data.uid))
                    {
                        guildNewDungeonPlayerDic.Add(data.uid, data);
                    }
                    else
                    {
                        guildNewDungeonPlayerDic[data.uid] = data;
                    }
                    HasDisplayGuildBtn = true;
                }
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdataDungeonPlayer(guildNewDungeonPlayerDic);
            }

            if (OnGetDungeonPlayerEvent != null)
            {
                OnGetDungeonPlayerEvent();
            }
        }
    }

    /// <summary>
    /// Handles a guild team call broadcast. The call_upon_id is looked up in the team dungeon
    /// config, and nothing happens if no entry exists. Otherwise a client message naming the team
    /// dungeon is shown. Confirming sends CALL_UPON and, when the player is in a dungeon, arena,
    /// battlefield or country war field scene, also asks to quit that dungeon. Declining does
    /// nothing.
    /// </summary>
    protected void S2C_GuildPlayerGotTips(st.net.NetBase.Pt _pt)
    {
        pt_guild_call_upon_broadcast_d194 info = _pt as pt_guild_call_upon_broadcast_d194;
        if (info != null)
        {
            GuildDungeonRef cRef = ConfigMng.Instance.GetGuildDungeonTeamRef((int)info.call_upon_id);
            if (cRef != null)
            {
                GameCenter.messageMng.AddClientMsg(413, new string[] { cRef.teamCopyName },
                    (object[] pram) =>
                    {                
                        C2S_RequestGuildCall();
                        if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS ||
                              GameCenter.curGameStage.SceneType == SceneType.ARENA ||
                              GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD ||
                              GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD)
                        {
                            GameCenter.dungeonMng.C2S_RequestQuitDG();
                        }
                    },
                    (object[] pram) =>
                    {
                        
                    });
            }
        }
    }
    #region 向服务端发消息

    /// <summary>
    /// The wages option id is widened to ulong and sent as the single data value.
    /// </summary>
    public void C2S_RequestSendHowmuchWages(int _id)
    {
        pt_action_int_d003 info = new  pt_action_int_d003();
        info.action = (int)GuildAction.REQUEST_WAGES;
        info.data = (ulong)_id;
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// The reply arrives as S2C_GotRedBoxTimes.
    /// </summary>
    public void C2S_RequestRedBoxTimes()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.REQUEST_REDBOXTIMES;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    /// The reply arrives as S2C_GotRedBoxInfo.
    /// </summary>
    public void C2S_RequestRedBoxInfo()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.REQUES_REDBOXINFO;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    /// Sends the chosen red packet option id as the single data value.
    /// </summary>
    public void C2S_RequestSendRedBox(int _id)
    {
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = (int)GuildAction.SEND_REDBOX;
        info.data = (ulong)_id;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    /// The reward amount comes back through S2C_GotRedBoxResult.
    /// </summary>
    public void C2S_RequestGotRedBox()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.GOT_REDBOX;
        NetMsgMng.SendMsg(info);
    }
    public void C2S_RequestGotRankReward()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.GOT_RANKREWAED;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    /// Requests the team dungeon list that S2C_GetGuildNewDungeonList handles.
    /// </summary>
    public void C2S_RequestGuildDungeonInfo()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.REQUEST_DUNGEONS;
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// Starts at 1 and is not reset by Init or UnRegist; C2S_RequestGuildDungeonCall sends it as
    /// call_upon_id.
    /// </summary>
    protected int selectDungeonIndexID = 1;
    public int SelectDungeonIndexID
    {
        get { return selectDungeonIndexID; }
        set { selectDungeonIndexID = value; }
    }

    /// <summary>
    /// 请求组队
    /// </summary>
    public void C2S_RequestGuildDungeonCall(int lev,int _gs,int _playerGuildLev)
    {
        pt_req_guild_call_upon_d193 info = new pt_req_guild_call_upon_d193();
        info.call_upon_id = (uint)SelectDungeonIndexID;
        info.min_lev = (uint)lev;
        info.min_gs = (uint)_gs;
        info.min_post = (uint)_playerGuildLev;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    ///  请求进入组队副本
    /// </summary>
    public void C2S_RequestGuildTeamInfo()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.REQUEST_TEAMINFO;
        NetMsgMng.SendMsg(info);
    }
   /// <summary>
   /// 转换场景
   /// </summary>
    public void C2S_RequestGuildIntoDungeon()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.INTO_DUNGEONTEAM;
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    /// 解散团队
    /// </summary>
    public void C2S_RequestDisbandGuildCall()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.DISMISS_DUNGEONTEAM;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    /// 服务器同意
    /// </summary>
    /// <param name="_id"></param>
    /// <param name="index">1.同意太快开始战斗。2.战斗开始后同意 3.战斗中再次请求进入</param>
    public void C2S_RequestAgreeGuildCall(ulong _id,int index)
    {
        // Sends the team or player id first and the timing code second.
        pt_action_two_int_d012 info = new pt_action_two_int_d012();
        info.action = (int)GuildAction.AGREE_GUILDINFOTEAM;
        info.data_One = _id;
        info.data_Two = (ulong)index;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    /// 拒绝组队
    /// </summary>
    /// <param name="_id"></param>
    public void C2S_RequestRefuseGuildCall(ulong _id)
    {
        // The id is passed through unchanged as the single data value.
        pt_action_int_d003 info = new pt_action_int_d003();
        info.action = (int)GuildAction.REJECT_DUNGEONTEAM;
        info.data = (ulong)_id;
        NetMsgMng.SendMsg(info);
    }
    /// <summary>
    /// 带人
    /// </summary>
    public void C2S_RequestGuildCall()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.CALL_UPON;
        NetMsgMng.SendMsg(info);
    }

    /// <summary>
    ///  退队
    /// </summary>
    public void C2S_RequestQuitGuildCall()
    {
        pt_action_d002 info = new pt_action_d002();
        info.action = (int)GuildAction.QUIT_TEAM;
        NetMsgMng.SendMsg(info);
    }
    #endregion

    /// <summary>
    /// Keeps the Union red point in line with NewMemberTip; the NewMemberTip setter calls it, so
    /// setting the property is enough.
    /// </summary>
    public void GuildTip()
    {
        if (NewMemberTip)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Union);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Union);
        }
    }

    #region Tools

    /// <summary>
    /// Handles a member leaving or being removed. If the id is the main player's ServerInstanceID,
    /// the player is no longer in the guild, so all local guild state is wiped. Otherwise only that
    /// member is removed, and GuildInfo and listeners are refreshed; an unknown id still raises the
    /// refresh.
    /// </summary>
    private void MemberUpdate(ulong _id)
    {
        if (_id == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {
            SetGuildInfo();
        }
        else
        {
            if (guildMemberDic.ContainsKey(_id))
            {
                guildMemberDic.Remove(_id);
            }

            if (myGuildInfo != null)
            {
                myGuildInfo.UpdateGuildMember(guildMemberDic);
            }

            if (OnUpdateMemberEvent != null)
            {
                OnUpdateMemberEvent();
            }
        }
    }

    /// <summary>
    /// Returns the manager to its no-guild state. It clears the guild-specific data and closes the
    /// guild windows, but leaves guildDic, the invitation list and the red packet values as they
    /// are. NewMemberTip is set through the property, so the red point is cleared and
    /// OnTipChangeEvent fires.
    /// </summary>
    private void SetGuildInfo()
    {
        myGuildInfo = null;
        guildMemberDic.Clear();
        guildSpoilsDic.Clear();
        guildDungeonDic.Clear();
        buildingDic.Clear();
        NewMemberTip = false;
        GuildTip();
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDMAIN);
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDCREATE);
        HasDisplayGuildBtn = false;
        guildNewDungeonDic.Clear();
        guildNewDungeonPlayerDic.Clear();

    }

    public System.Action UpdateInvitedDataEvent;

    /// <summary>
    /// Removes the invitation with the same UserName as _data, matched by name rather than by
    /// reference. The update event fires even if no entry matched.
    /// </summary>
    public void UpdateInvitedData(GuildeInvitedData _data)
    {
        GuildeInvitedData data = guildeInvitedDataList.Find(temp => { return string.Equals(_data.UserName, temp.UserName); });
        if (data != null)
        {
            guildeInvitedDataList.Remove(data);
        }

        if (UpdateInvitedDataEvent != null)
        {
            UpdateInvitedDataEvent();
        }
    }

    /// <summary>
    /// Empties every invitation and notifies listeners once.
    /// </summary>
    public void RemoveAllInvitedData()
    {
        guildeInvitedDataList.Clear();

        if (UpdateInvitedDataEvent != null)
        {
            UpdateInvitedDataEvent();
        }
    }
    /// <summary>
    /// True only when the team roster contains the main player's ServerInstanceID; an empty roster
    /// returns false.
    /// </summary>
    public bool IsGuildDungeonTeam()
    {
        bool b = false;
        if (guildNewDungeonPlayerDic.Count>0&& guildNewDungeonPlayerDic.ContainsKey(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID))
        {
            b = true;
        }
        return b;
    }
    #endregion
}
