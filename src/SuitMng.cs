/*
 * Keeps the player's outfit sets in a dictionary keyed by their position in the server's list, and
 * raises OnGetSuitEvent after each reply has been applied. CreateNew reuses the SuitMng already
 * held by the main player manager: it unregisters the reply handler and registers it again. A new
 * manager is built only when none exists. C2S_AskSuitData only sends the request; suitDic changes
 * later, when S2C_GetSuit handles a pt_dress_suit_data_d262 packet.
 */
using System;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 套装管理器
/// </summary>
public class SuitMng
{
    /// <summary>
    /// 穿戴套装广播事件
    /// </summary>
    public Action OnChangeSuit;
    
    /// <summary>
    /// 预览套装广播事件
    /// </summary>
    public Action<int> OnSuitPreview;
    
    /// <summary>
    /// 获取套装事件
    /// </summary>
    public Action OnGetSuitEvent;

    /// <summary>
    /// 当前套装是否可以穿戴
    /// </summary>
    public bool isWear;

    /// <summary>
    /// 外观集合
    /// </summary>
    protected FDictionary suitDic = new FDictionary();

    public FDictionary SuitDic { get { return suitDic; } }

    /// <summary>
    /// 套装管理器创建方法
    /// </summary>
    /// <param name="main"></param>
    /// <returns></returns>
    public static SuitMng CreateNew(MainPlayerMng main)
    {
        // A null main is logged and gives null, so callers must check the result.
        if (main == null)
        {
            Debug.LogError("MainPlayerMng 为空");
            return null;
        }
        if (main.suitMng != null)
        {
            // The handler is removed before Init adds it again, so one handler stays registered
            // for message 53858.
            main.suitMng.UnRegist();
            main.suitMng.Init();
            return main.suitMng;
        }
        else
        {
            // The new instance is only returned here; storing it is left to the caller.
            SuitMng suit = new SuitMng();
            suit.Init();
            return suit;
        }
    }

    /// <summary>
    /// 初始化部分
    /// </summary>
    protected void Init()
    {
        MsgHander.Regist(53858, S2C_GetSuit);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(53858, S2C_GetSuit);
    }

    /// <summary>
    /// 套装数据返回部分
    /// </summary>
    /// <param name="pt"></param>
    protected void S2C_GetSuit(Pt pt)
    {
        pt_dress_suit_data_d262 data = pt as pt_dress_suit_data_d262;
        if (data != null)
        {
            // Entries are keyed by list index, not suit id, and existing MSuitInfo objects are
            // updated in place. If a later list is shorter, keys past its count keep their data
            // from an earlier reply.
            for (int i = 0; i < data.dress_suit_list.Count; i++)
            {
                if(!suitDic.ContainsKey(i))
                {
                    MSuitInfo suit = new MSuitInfo((int)data.dress_suit_list[i].id);
                    suitDic.Add(i, suit);
                }
                else
                {
                    (suitDic[i] as MSuitInfo).Update((int)data.dress_suit_list[i].id);
                }
            }

            // Listeners are told only when the packet has the expected type.
            if (OnGetSuitEvent != null)
            {
                OnGetSuitEvent();
            }
        }
        else
        {
            Debug.LogError("返回套装数据为空");
        }
    }

    /// <summary>
    /// 请求数据方法
    /// </summary>
    public void C2S_AskSuitData()
    {
        // Nothing is returned here; callers wait for OnGetSuitEvent to see the data.
        NetMsgMng.SendMsg(new pt_action_d002()
        {  
            action = 85,
        });
    }
}
