/*
 * Shows the guild dungeon window: a list of dungeon entries built from the config table, and a
 * detail panel with the selected dungeon's small bosses, last boss and two reward previews
 * filtered by the player's profession. Awake asks the guild manager for dungeon info, and the list
 * is built or refreshed whenever the manager raises OnGetNewDungeonEvent. Clicking an entry runs
 * RefreshDungeonItem, which stores that entry's ref in refData; the call, call-again and disband
 * buttons act on that stored selection. Every widget pool is keyed so that existing items are
 * reused and hidden rather than destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildNewDungeonWnd : GUIBase
{
    public UIGrid grid;
    public GuildNewDungeonUI dungeonPrefab;

    public UIGrid littleBossGrid;
    public GuildBossUI littleBoss;

    public GuildBossUI lastBoss;

    public UIGrid bossItemGrid;
    public UIGrid guildItemGrid;

    public GameObject callBtn;
    public GameObject callAgainBtn;
    public GameObject diabandBtn;
    public GameObject closeBtn;

    private GuildDungeonRef refData;
    private GuildNewDungeonData data;
    /// <summary>
    /// Dungeon entries are keyed by config id. Small-boss and reward items are keyed by position 0,
    /// 1, 2 and so on, added without gaps, so the Hide helpers can walk them by index.
    /// </summary>
    Dictionary<int, GuildNewDungeonUI> allItems = new Dictionary<int, GuildNewDungeonUI>();
    Dictionary<int, GuildBossUI> littleBossItems = new Dictionary<int, GuildBossUI>();

    Dictionary<int, ItemUI> bossRewardItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// These hold only the reward ids that passed the profession filter for the currently selected
    /// dungeon. They are rebuilt on each selection.
    /// </summary>
    List<int> bossRewardList = new List<int>();
    Dictionary<int, ItemUI> guildRewardItems = new Dictionary<int, ItemUI>();
    List<int> guildRewardList = new List<int>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if (callBtn!=null)
        {
            UIEventListener.Get(callBtn.gameObject).onClick = ClickCall;
        }

        if (callAgainBtn != null)
        {
            UIEventListener.Get(callAgainBtn.gameObject).onClick = ClickCallAgain;
        }

        if (diabandBtn != null)
        {
            UIEventListener.Get(diabandBtn.gameObject).onClick = ClickDisband;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }

        // The list is not built here. It is built later, when the manager answers this request and
        // raises the event bound in HandEvent.
        GameCenter.guildMng.C2S_RequestGuildDungeonInfo();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Binding Refresh to the manager's event lets a server answer rebuild the list while
            // the window is open. Unbinding on false stops a closed window from reacting.
            GameCenter.guildMng.OnGetNewDungeonEvent += Refresh;
        }
        else
        {
            GameCenter.guildMng.OnGetNewDungeonEvent -= Refresh;
        }
    }

    /// <summary>
    /// Only the chairman or vice-chairman can open the call window. The selected dungeon's config
    /// id is passed on through SelectDungeonIndexID, while other members get client message 55.
    /// Nothing happens until an entry has been selected.
    /// </summary>
    void ClickCall(GameObject _obj)
    {
        if (refData != null)
        {
            if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
            {
                GameCenter.guildMng.SelectDungeonIndexID = refData.id;
                GameCenter.uIMng.GenGUI(GUIType.GUILDCALL, true);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(55);
            }
        }
    }

    /// <summary>
    /// When a call is already running, the manager's SelectIndexID is reused instead of the clicked
    /// entry's id. Outside a dungeon scene, leadership is the only check. Inside one, the leader
    /// must also be standing in the selected dungeon's scene, otherwise message 421 is shown.
    /// </summary>
    void ClickCallAgain(GameObject _obj)
    {
        if (refData != null)
        {
            if (GameCenter.curGameStage.SceneType != SceneType.DUNGEONS)
            {
                if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
                {
                    GameCenter.guildMng.SelectDungeonIndexID = GameCenter.guildMng.SelectIndexID;
                    GameCenter.uIMng.GenGUI(GUIType.GUILDCALL, true);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(55);
                }
            }
            else
            {
                if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN)
                {
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == refData.sceneID)
                    {
                        GameCenter.guildMng.SelectDungeonIndexID = GameCenter.guildMng.SelectIndexID;
                        GameCenter.uIMng.GenGUI(GUIType.GUILDCALL, true);
                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(421);
                    }
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(55);
                }
            }
        }
    }

    void ClickDisband(GameObject _obj)
    {
        // Only the player whose instance id matches the recorded caller can ask the server to
        // disband the call. Everyone else sees message 435.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == GameCenter.guildMng.CallPlayerID)
        {
            GameCenter.guildMng.C2S_RequestDisbandGuildCall();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(435);
        }
    }

    void CloseWnd(GameObject _obj)
    {
        // The window is released before the guild main UI is switched to its daily sub-page, so
        // closing returns the player to that tab.
        GameCenter.uIMng.ReleaseGUI(GUIType.GUILDNEWDUNGEON);
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDMAIN, SubGUIType.GUILDEDAILY);
    }

    /// <summary>
    /// 刷新
    /// </summary>
    void Refresh()
    {
        // Every dungeon in the config table gets one entry. New ids create an item, known ids are
        // refilled and shown again, and no entry is removed here.
        FDictionary all = ConfigMng.Instance.GetGuildDungeonTeamRefTable();
        foreach (GuildDungeonRef _config in all.Values)
        {
            if (!allItems.ContainsKey(_config.id))
            {
                // The window's own CreateNew only clones and places the prefab and ignores its
                // other arguments. SetData on the next line is what fills the entry and binds
                // RefreshDungeonItem to its click.
                GuildNewDungeonUI _item = CreateNew(all[_config.id] as GuildDungeonRef, grid.transform, RefreshDungeonItem);
                _item.SetData(all[_config.id] as GuildDungeonRef, RefreshDungeonItem);
                allItems.Add(_config.id, _item);
            }
            else
            {
                allItems[_config.id].SetData(all[_config.id] as GuildDungeonRef, RefreshDungeonItem);
                allItems[_config.id].gameObject.SetActive(true);
            }
        }

        // A non-zero SelectIndexID marks a running call and selects that dungeon. Otherwise the
        // entry with id 1 is selected, so the table must contain that id, or the dictionary lookup
        // throws. SendMessage targets the item's GameObject with DontRequireReceiver, so no error
        // arises if nothing there handles OnClick.
        if (GameCenter.guildMng.SelectIndexID!=0)
        {
            allItems[GameCenter.guildMng.SelectIndexID].SendMessage("OnClick", allItems[GameCenter.guildMng.SelectIndexID].dungeonObj, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            allItems[1].SendMessage("OnClick", allItems[1].dungeonObj, SendMessageOptions.DontRequireReceiver);
        }
        

        if (grid != null)
        {
            grid.Reposition();
        }

        // A running call swaps the call button for the call-again and disband buttons. With no
        // call, only the call button shows.
        if (GameCenter.guildMng.SelectIndexID!=0)
        {
            if (callBtn != null)
            {
                callBtn.SetActive(false);
            }

            if (callAgainBtn != null)
            {
                callAgainBtn.SetActive(true);
            }

            if (diabandBtn != null)
            {
                diabandBtn.SetActive(true);
            }
        }
        else
        {
            if (callBtn != null)
            {
                callBtn.SetActive(true);
            }

            if (callAgainBtn != null)
            {
                callAgainBtn.SetActive(false);
            }

            if (diabandBtn != null)
            {
                diabandBtn.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs as the click callback of a dungeon entry. The clicked object's listener parameter holds
    /// the GuildDungeonRef that SetData stored there. An object without such a ref leaves refData
    /// null and changes nothing else.
    /// </summary>
    public void RefreshDungeonItem(GameObject go)
    {
        refData = UIEventListener.Get(go).parameter as GuildDungeonRef;
        // The guild's kill count for this dungeon is passed to every boss item. It stays 0 when
        // the guild has no progress record for it.
        int  bossNum = 0;
        if (refData != null)
        {
            data = GameCenter.guildMng.MyGuildInfo.GetGuildNewDungeonDic(refData.id);
            if (data!=null)
            {
                bossNum = data.killNum;
            }

            //刷新小boss
            HideLittleBossItems();
            for (int i = 0; i < refData.leaderBossId.Count; i++)
            {
                if (!littleBossItems.ContainsKey(i))
                {
                    GuildBossUI _item = CreateBossNew(refData.leaderBossId[i], littleBossGrid.transform);
                    _item.SetData(refData.leaderBossId[i],i+1, bossNum);
                    littleBossItems.Add(i, _item);
                }
                else
                {
                    littleBossItems[i].SetData(refData.leaderBossId[i],i + 1, bossNum);
                    littleBossItems[i].gameObject.SetActive(true);
                }
            }

            if (littleBossGrid!=null)
            {
                littleBossGrid.Reposition();
            }

            //大大BOS
            lastBoss.SetData(refData.theLastBoss, refData.leaderBossId.Count+1, bossNum);

            bossRewardList.Clear();
            guildRewardList.Clear();
            HideBossRewardItems();
            HideGuildRewardItems();

            // Only equipment whose req_prof equals the player's profession, or is 0, is kept. For
            // rewards with req_prof 1, 2 and 0 and a player of profession 1, the first and third
            // are shown. Ids missing from the equipment table are logged and skipped.
            for (int i = 0; i < refData.bossReward.Count; i++)
            {
                int _req_prof = -1;
                EquipmentRef _config = ConfigMng.Instance.GetEquipmentRef(refData.bossReward[i]);
                if (_config != null)
                {
                    _req_prof = _config.req_prof;
                    if (_req_prof == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || _req_prof==0)
                    {
                        bossRewardList.Add(refData.bossReward[i]);
                    }
                }
                else
                {
                    Debug.LogError("物品表中找不到id为：" + refData.bossReward[i] + " 的配置");
                }
            }

            for (int i = 0; i < bossRewardList.Count; i++)
            {
                // Each reward is previewed through a new EquipmentInfo marked PREVIEW. Item slots
                // are reused by position.
                EquipmentInfo _info = new EquipmentInfo(bossRewardList[i], EquipmentBelongTo.PREVIEW);
                if (!bossRewardItems.ContainsKey(i))
                {
                    ItemUI _item = ItemUI.CreatNew(bossItemGrid.transform, Vector3.zero, Vector3.one);
                    _item.FillInfo(_info);
                    bossRewardItems.Add(i, _item);
                }
                else
                {
                    bossRewardItems[i].FillInfo(_info);
                    bossRewardItems[i].gameObject.SetActive(true);
                }

                // The grid is repositioned after each item is placed. An empty filtered list
                // leaves the grid unrepositioned, with all of its items hidden.
                if (bossItemGrid!=null)
                {
                    bossItemGrid.Reposition();
                }
            }

            // The guild-wide rewards go through the same profession filter and slot reuse as the
            // boss rewards, into their own list, pool and grid.
            for (int i = 0; i < refData.allLook.Count; i++)
            {
                int _req_prof = -1;
                EquipmentRef _config = ConfigMng.Instance.GetEquipmentRef(refData.allLook[i]);
                if (_config != null)
                {
                    _req_prof = _config.req_prof;
                    if (_req_prof == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || _req_prof == 0)
                    {
                        guildRewardList.Add(refData.allLook[i]);
                    }
                }
                else
                {
                    Debug.LogError("物品表中找不到id为：" + refData.allLook[i] + " 的配置");
                }
            }

            for (int i = 0; i < guildRewardList.Count; i++)
            {
                EquipmentInfo _info = new EquipmentInfo(guildRewardList[i], EquipmentBelongTo.PREVIEW);
                if (!guildRewardItems.ContainsKey(i))
                {
                    ItemUI _item = ItemUI.CreatNew(guildItemGrid.transform, Vector3.zero, Vector3.one);
                    _item.FillInfo(_info);
                    guildRewardItems.Add(i, _item);
                }
                else
                {
                    guildRewardItems[i].FillInfo(_info);
                    guildRewardItems[i].gameObject.SetActive(true);
                }

                if (guildItemGrid!=null)
                {
                    guildItemGrid.Reposition();
                }
            }
        }
    }

    /// <summary>
    /// Only clones the dungeonPrefab template under the parent at the origin with unit scale and
    /// activates it. The ref and callback are not used here, so the caller must call SetData
    /// afterwards.
    /// </summary>
    public GuildNewDungeonUI CreateNew(GuildDungeonRef _info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GuildNewDungeonUI _item = Instantiate(dungeonPrefab) as GuildNewDungeonUI;
        _item.transform.parent = _parent;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;
        _item.gameObject.SetActive(true);
        return _item;
    }

    /// <summary>
    /// Clones the littleBoss template the same way. The boss id is not applied here; the caller
    /// fills the item with SetData.
    /// </summary>
    public GuildBossUI CreateBossNew(int _bossID, Transform _parent)
    {
        GuildBossUI _item = Instantiate(littleBoss) as GuildBossUI;
        _item.transform.parent = _parent;
        _item.transform.localPosition = Vector3.zero;
        _item.transform.localScale = Vector3.one;
        _item.gameObject.SetActive(true);
        return _item;
    }

    /// <summary>
    /// Walks keys 0 to Count-1, which works because small-boss items are only ever added with the
    /// next position index.
    /// </summary>
    private void HideLittleBossItems()
    {
        for (int i = 0; i < littleBossItems.Count; i++)
        {
            littleBossItems[i].gameObject.SetActive(false);
        }
    }

    private void HideBossRewardItems()
    {
        for (int i = 0; i < bossRewardItems.Count; i++)
        {
            if (bossRewardItems[i] != null)
            {
                bossRewardItems[i].gameObject.SetActive(false);
            }
        }
    }

    private void HideGuildRewardItems()
    {
        for (int i = 0; i < guildRewardItems.Count; i++)
        {
            if (guildRewardItems[i] != null)
            {
                guildRewardItems[i].gameObject.SetActive(false);
            }
        }
    }
}
