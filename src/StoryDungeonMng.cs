/*
 * Builds a list of story dungeons for the main player's profession from the config table, and
 * sends requests to enter or sweep a dungeon by id. Init registers the handler for protocol 53619,
 * which receives the sweep results. The handler turns the reward items into preview equipment,
 * passes them to the current play stage for the reward box, and then fires
 * OnStoryDungeonSweepEvent. CreateNew reuses the GameCenter instance. It runs UnRegist before
 * Init, so the handler is never registered twice and both lists are rebuilt from empty.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;


/// <summary>
/// 副本将信息管理器
/// </summary>
public class StoryDungeonMng
{

    //副本扫荡的回调
    public Action OnStoryDungeonSweepEvent;
    public List<StoryDungeonInfo> storyDungeonList = new List<StoryDungeonInfo>();
    //副本扫荡获得的数据
    public List<EquipmentInfo> storyDungeonSweepList = new List<EquipmentInfo>();

    public static StoryDungeonMng CreateNew(MainPlayerMng _mng)
    {

        if (GameCenter.storyDungeonMng == null)
        {
            StoryDungeonMng mng = new StoryDungeonMng();
            mng.Init(_mng);
            return mng;
        }
        else
        {
            GameCenter.storyDungeonMng.UnRegist(_mng);
            GameCenter.storyDungeonMng.Init(_mng);
        }

        return GameCenter.storyDungeonMng;
    }

    protected void Init(MainPlayerMng _mng)
    {
        storyDungeonList.Clear();
        storyDungeonSweepList.Clear();
        InitStoryDungeonList(_mng);
        MsgHander.Regist(53619, S2C_GotStoryDungeonSweep);
    }

    protected void InitStoryDungeonList(MainPlayerMng _mng)
    {
        FDictionary dict = ConfigMng.Instance.GetStoryDungeonRefTable();

        foreach (StoryDungeonRef _ref in dict.Values)
        {
            // The profession is read when Init runs, so each info reflects the profession at that
            // moment. Entries follow the order of the config table's values.
            StoryDungeonInfo _info = new StoryDungeonInfo(_ref, _mng.MainPlayerInfo.Prof);

            if (_info != null)
            {
                storyDungeonList.Add(_info);
            }
        }
    }

    protected void UnRegist(MainPlayerMng _mng)
    {
        MsgHander.UnRegist(53619, S2C_GotStoryDungeonSweep);

        storyDungeonList.Clear();
        storyDungeonSweepList.Clear();
    }
    /// <summary>
    /// 读出服务器接收到的副本扫荡
    /// </summary>
    /// <param name="_info"></param>
    protected void S2C_GotStoryDungeonSweep(Pt _info)
    {
        pt_copy_rewards_info_d173 _pt = _info as pt_copy_rewards_info_d173;
        // The previous rewards are cleared before the type check. A reply of another type still
        // empties the list, but the event does not fire.
        storyDungeonSweepList.Clear();
        if (_pt != null)
        {
            for (int i = 0; i < _pt.item_list.Count; i++)
            {
                int itemId = (int)_pt.item_list[i].item_id;
                int itemNum = (int)_pt.item_list[i].item_num;
                storyDungeonSweepList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW));
            }

            if (storyDungeonSweepList != null)
            {
                // The gift type is set before the stage shows the reward box. If the current stage
                // is not a PlayGameStage, no box appears, but listeners are still notified.
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage _stage = GameCenter.curGameStage as PlayGameStage;
                if (_stage != null)
                {
                    _stage.RandomBoxReward(storyDungeonSweepList);
                }                 
            }     
            if (OnStoryDungeonSweepEvent != null)
            {
                OnStoryDungeonSweepEvent();
            }
        }
    }
    /// <summary>
    /// 副本将的挑战
    /// </summary>
    /// <param name="_id">副本的id</param>
    public void C2S_RequestSingleIntoDG(int _id)
    {
        pt_action_int_d003 _tmpPT = new pt_action_int_d003();
        _tmpPT.action = 1238;
        // The id is cast to an unsigned 64-bit value, so a negative id turns into a very large
        // number.
        _tmpPT.data = (System.UInt64)_id;
        NetMsgMng.SendMsg(_tmpPT);
    }


    /// <summary>
    /// 副本的扫荡请求
    /// </summary>
    /// <param name="_id">副本的id</param>
    public void C2S_ResquestSweepStoryDg(int _id)
    {
        pt_action_int_d003 _tmpPT = new pt_action_int_d003();
        _tmpPT.action = 1258;
        _tmpPT.data = (System.UInt64)_id;
        NetMsgMng.SendMsg(_tmpPT);
    }
}
