/*
 * Holds the player's gem data keyed by gem id, filled from server update packets, and sends the
 * requests that change it. CreateNew registers the single update handler; each update packet
 * overwrites entries by id and then notifies OnUpdateGem listeners. Two helpers read the
 * dictionary: one decides whether a higher-order gem is unlocked by its predecessor, the other
 * pairs a slot's configured gems with their current levels.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;


public class GemMng
{
    /// <summary>
    /// Keyed by GemInfo.ID; entries are replaced whole on each update and cleared only by UnRegist.
    /// </summary>
    private Dictionary<int, GemInfo> gemDictionary = new Dictionary<int, GemInfo>();
    public Dictionary<int, GemInfo> GemDictionary
    {
        get { return gemDictionary; }
    }


    public GemInfo curSelectGem;
    public EquipmentInfo curSelectItem;

    public System.Action OnUpdateGem;

    public static GemMng CreateNew(ref GemMng _gemMng)
    {
        if (_gemMng == null)
        {
            GemMng gemMng = new GemMng();
            gemMng.Init();
            return gemMng;
        }
        // An existing instance is unregistered, which also empties its gems, then registered again
        // and returned.
        _gemMng.UnRegist();
        _gemMng.Init();
        return _gemMng;
    }

    protected virtual void Init()
    {
        MsgHander.Regist(53507, S2C_OnGetGemList);
    }

    protected virtual void UnRegist()
    {
        gemDictionary.Clear();
        MsgHander.UnRegist(53507, S2C_OnGetGemList);
    }
    /// <summary>
    /// 服务器打包一些宝石数据下发
    /// </summary>
    /// <param name="_info"></param>
    private void S2C_OnGetGemList(Pt _info)
    {
        pt_return_gem_update_d103 pt = _info as pt_return_gem_update_d103;
        if (pt != null)
        {
            for (int i = 0; i < pt.gem_list.Count; i++)
            {
                GemInfo gemInfo = new GemInfo(pt.gem_list[i]);//打包消息数据
                // The indexer adds new ids and replaces existing ones, so no ContainsKey check is
                // needed.
                gemDictionary[gemInfo.ID] = gemInfo;//更新宝石相关信息数据
            }
        }
        // Listeners are notified whether or not the packet cast succeeded.
        if (OnUpdateGem != null)//通知UI更新
        {
            OnUpdateGem();
        }


    }
    /// <summary>
    /// 请求宝石数据
    /// </summary>
    public void C2S_GemReq()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = 1022
        });
    }

    public void C2S_GemAdd(int ID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = 1021,
            data = (ulong)ID
        });
    }



    public void C2S_GemUp(int _gemID, int _itemID, int _state)
    {
        NetMsgMng.SendMsg(new pt_req_gem_update_d102()
        {
            gem_id = _gemID,
            item_id = _itemID,
            state = _state
        });
    }

    /// <summary>
    /// Order 1 or lower is always open. A higher order needs the gem with ID one less to be present
    /// with LV above zero; for example, ID 12 at order 3 opens only if gem 11 is known at level 1
    /// or more.
    /// </summary>
    public bool JugeAdvanceGemIsOpen(GemInfo _gemInfo)
    {
        bool state = true;
        if (_gemInfo.Order <= 1)
        {
            return state;
        }
        state = gemDictionary.ContainsKey(_gemInfo.ID - 1) && gemDictionary[_gemInfo.ID - 1].LV > 0;
        return state;
    }

    public List<DiamondServerData> GetDiamondDataAlongSlot(EquipSlot _slot)
    {
        DiamondServerData _diamondData = null;
        List<DiamondServerData> _list = new List<DiamondServerData>();
        // Looks up the configured gems for the slot's int value; a null result yields an empty
        // list.
        List<DiamondRef> gemList = ConfigMng.Instance.GetLevDiamondList((int)_slot);
        if (gemList != null)
        {
            for (int i = 0; i < gemList.Count; i++)
            {
                // Reads through GameCenter.gemMng rather than this instance; configured gems
                // missing from that dictionary are skipped, so the result can be shorter than the
                // config list.
                if (GameCenter.gemMng.GemDictionary.ContainsKey(gemList[i].id))
                {
                    _diamondData = new DiamondServerData(gemList[i].id, GameCenter.gemMng.GemDictionary[gemList[i].id].LV);
                    if (_diamondData != null)
                    {
                        _list.Add(_diamondData);
                    }
                }
            }
        }
        return _list;
    }
}
