/*
 * Runs the hero-boss challenge window: opening it asks the hero-killer manager for data, and the
 * manager's OnNewHeroChanllengeEvent then calls Refresh to fill the main boss, its reward and the
 * list of optional companion bosses. Each companion entry reports add and cancel clicks back
 * through AddFetterBoss and CancelFetterBoss. Those methods keep three selection lists in step and
 * rebuild the reward preview grid. The enter button copies the chosen companions into a confirm
 * panel. Its confirm button sends the uint id list together with the scene id of the refData
 * stored by the last Refresh.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NHeroChanllengeWnd : GUIBase
{
    public GameObject hasHeroObj;
    public UISpriteEx bossIcon;
    public UILabel bossName;
    public UILabel bossGs;
    public UILabel curCheckpoint;
    public ItemUI bossItem;
    public UIGrid itemGrid;
    public GameObject intoBtn;
    public GameObject storeBtn;
    public UIGrid bossGrid;
    public GameObject sureObj;
    public UISprite sureBossIcon;
    public UILabel sureBossName;
    public UILabel sureBossGs;
    public UIGrid sureBossGrid;
    public NHeroFetterBossUI[] sureFetterPrefab;
    public GameObject sureChallengeBtn;
    public GameObject cancelBtn;
    public GameObject blackBtn;

    public GameObject noHeroObj;

    /// <summary>
    /// Set only by Refresh when the manager has challenge data. SureChallenge reads its sceneId, so
    /// confirming depends on a Refresh having run with data.
    /// </summary>
    protected HeroDekaronRef refData;
    protected MonsterRef monsterRefData;

    /// <summary>
    /// Fixed display slots: companion i is drawn in slot i, and companions past the array's length
    /// get no slot.
    /// </summary>
    public NHeroFetterBossUI[] fetterPrefab = new NHeroFetterBossUI[4];
    /// <summary>
    /// Slots already given data, keyed by companion index, so later refreshes reuse them instead of
    /// registering them again.
    /// </summary>
    protected Dictionary<int, NHeroFetterBossUI> allItems = new Dictionary<int, NHeroFetterBossUI>();


    /// <summary>
    /// Chosen companion boss ids, in click order; the confirm panel draws from this list.
    /// </summary>
    protected List<int> fetterBossList = new List<int>();
    /// <summary>
    /// The same ids as uint, which is the form the challenge request takes.
    /// </summary>
    protected List<uint> uintfetterBossList = new List<uint>();
    /// <summary>
    /// Award ids of the chosen companions, which drive the reward preview grid.
    /// </summary>
    protected List<int> fetterItemList = new List<int>();
    /// <summary>
    /// Preview items keyed by their position in fetterItemList; they are created on demand and then
    /// reused.
    /// </summary>
    private Dictionary<int, ItemUI> fetterItems = new Dictionary<int, ItemUI>();

    /// <summary>
    /// Confirm-panel slots keyed by position in fetterBossList.
    /// </summary>
    protected Dictionary<int, NHeroFetterBossUI> sureAllItems = new Dictionary<int, NHeroFetterBossUI>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if (intoBtn != null)
        {
            UIEventListener.Get(intoBtn.gameObject).onClick = IntoChallenge;
        }

        if (storeBtn != null)
        {
            UIEventListener.Get(storeBtn.gameObject).onClick = ClickStoreBtn;
        }

        if (sureChallengeBtn != null)
        {
            UIEventListener.Get(sureChallengeBtn.gameObject).onClick = SureChallenge;
        }

        if (cancelBtn != null)
        {
            UIEventListener.Get(cancelBtn.gameObject).onClick = ClickCencel;
        }

        if (blackBtn != null)
        {
            // Clicking the dark backdrop closes the confirm panel the same way the cancel button
            // does.
            UIEventListener.Get(blackBtn.gameObject).onClick = ClickCencel;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The answer comes back through OnNewHeroChanllengeEvent, which HandEvent binds to Refresh
        // while the window is open.
        GameCenter.heroKillerMng.C2S_RequestHeroData();

        if (sureObj != null)
        {
            // Each open starts with the confirm panel hidden, even if it was left open before.
            sureObj.SetActive(false);
        }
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
            GameCenter.heroKillerMng.OnNewHeroChanllengeEvent += Refresh;
        }
        else
        {
            GameCenter.heroKillerMng.OnNewHeroChanllengeEvent -= Refresh;
        }
    }

    void IntoChallenge(GameObject obj)
    {
        // The panel is filled before it is shown, so it reflects the current selection.
        RefSureObj();
        if (sureObj != null)
        {
            sureObj.SetActive(true);
        }
    }

    void ClickStoreBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.HEROMALL);
    }

    void SureChallenge(GameObject obj)
    {
        // The selection lists are not cleared here, so they carry over to later confirms.
        GameCenter.heroKillerMng.C2S_RequestChanllenge(uintfetterBossList, refData.sceneId);
    }

    void ClickCencel(GameObject obj)
    {

        if (sureObj != null)
        {
            sureObj.SetActive(false);
        }
    }

    void Refresh()
    {

        // A checkpoint of 0 shows the no-hero view and returns before any boss data is read.
        if (GameCenter.heroKillerMng.CurCheckpoint == 0)
        {
            if (hasHeroObj != null)
            {
                hasHeroObj.SetActive(false);
            }
            if (noHeroObj != null)
            {
                noHeroObj.SetActive(true);
            }
            return;
        }

        if (hasHeroObj != null)
        {
            hasHeroObj.SetActive(true);
        }
        if (noHeroObj != null)
        {
            noHeroObj.SetActive(false);
        }

        if (curCheckpoint != null)
        {
            // Shows progress against the checkpoint's cap, for example CurLevDiff 3 with a max
            // level of 10 gives "3/10".
            curCheckpoint.text = GameCenter.heroKillerMng.CurLevDiff + "/" + 
                ConfigMng.Instance.GetHeroDekaronMaxLevel(GameCenter.heroKillerMng.CurCheckpoint);
        }

        if (GameCenter.heroKillerMng.HeroDekaronRef != null)
        {
            refData = GameCenter.heroKillerMng.HeroDekaronRef;

            // The main boss and its reward preview both come from the first entry of heroList.
            monsterRefData = ConfigMng.Instance.GetMonsterRef(refData.heroList[0].monsterid);

            if (monsterRefData != null)
            {
                if (bossIcon != null)
                {
                    bossIcon.spriteName = monsterRefData.res;
                }

                if (bossName != null)
                {
                    bossName.text = monsterRefData.name;
                }

                if (bossGs != null)
                {
                    bossGs.text = monsterRefData.gs.ToString();
                }
            }

            if (bossItem != null)
            {
                EquipmentInfo eInfo = new EquipmentInfo(refData.heroList[0].awardid, EquipmentBelongTo.PREVIEW);
                if (eInfo != null)
                {
                    bossItem.FillInfo(eInfo);
                }
            }

            // Every slot is hidden first, so slots for companions missing from the new data stay
            // hidden.
            foreach (NHeroFetterBossUI item in allItems.Values)
            {
                item.gameObject.SetActive(false);
            }

            for (int i = 0; i < refData.fettersList.Count; i++)
            {
                if (!allItems.ContainsKey(i))
                {
                    if (i < fetterPrefab.Length)
                    {
                        if (fetterPrefab[i] != null)
                        {
                            // SetData replaces the slot's click handlers, so calling it again on
                            // each refresh does not stack them.
                            fetterPrefab[i].SetData(refData.fettersList[i].monsterid, i, refData, AddFetterBoss, CancelFetterBoss);
                            allItems.Add(i, fetterPrefab[i]);
                        }

                    }
                }
                else
                {
                    allItems[i].SetData(refData.fettersList[i].monsterid, i, refData, AddFetterBoss, CancelFetterBoss);
                }
                if (allItems.ContainsKey(i))
                {
                    allItems[i].gameObject.SetActive(true);
                }
            }


            if (bossGrid != null)
            {
                bossGrid.Reposition();
            }

        }
    }

    void AddFetterBoss(HeroDekaronProp data)
    {
        if (data != null)
        {
            // Each boss id is added to each list only once, while the award id below is appended
            // on every add.
            if (!fetterBossList.Contains(data.monsterid))
            {
                fetterBossList.Add(data.monsterid);
            }

            if (!uintfetterBossList.Contains((uint)data.monsterid))
            {
                uintfetterBossList.Add((uint)data.monsterid);
            }

            fetterItemList.Add(data.awardid);

            // Hiding all previews before the rebuild keeps trailing ones hidden when the list has
            // shrunk. For example, with 3 rewards and one cancelled, all 3 are hidden and only the
            // first 2 are refilled and shown.
            for (int i = 0; i < fetterItems.Count; i++)
            {
                fetterItems[i].gameObject.SetActive(false);
            }
            RefFetterItems();
        }
    }

    void CancelFetterBoss(HeroDekaronProp data)
    {
        if (data != null)
        {
            if (fetterBossList.Contains(data.monsterid))
            {
                fetterBossList.Remove(data.monsterid);
            }

            if (uintfetterBossList.Contains((uint)data.monsterid))
            {
                uintfetterBossList.Remove((uint)data.monsterid);
            }
            if (fetterItemList.Contains(data.awardid))
            {
                fetterItemList.Remove(data.awardid);
            }

            for (int i = 0; i < fetterItems.Count; i++)
            {
                fetterItems[i].gameObject.SetActive(false);
            }

            RefFetterItems();
        }
    }

    void RefFetterItems()
    {
        for (int i = 0; i < fetterItemList.Count; i++)
        {
            EquipmentInfo eInfo = new EquipmentInfo(fetterItemList[i], EquipmentBelongTo.PREVIEW);
            if (eInfo != null)
            {
                if (!fetterItems.ContainsKey(i))
                {
                    // New preview items are parented under itemGrid at zero position and unit
                    // scale.
                    ItemUI itemUI = ItemUI.CreatNew(itemGrid.transform, Vector3.zero, Vector3.one);
                    itemUI.FillInfo(eInfo);
                    fetterItems.Add(i, itemUI);
                }
                else
                {
                    fetterItems[i].FillInfo(eInfo);
                }
                fetterItems[i].gameObject.SetActive(true);
            }
        }

        if (itemGrid != null)
        {
            itemGrid.Reposition();
        }
    }

    void RefSureObj()
    {

        // The confirm header reuses the main boss data loaded by the last Refresh.
        if (monsterRefData != null)
        {
            if (sureBossIcon != null)
            {
                sureBossIcon.spriteName = monsterRefData.res;
            }

            if (sureBossName != null)
            {
                sureBossName.text = monsterRefData.name;
            }

            if (sureBossGs != null)
            {
                sureBossGs.text = monsterRefData.gs.ToString();
            }
        }

        foreach (NHeroFetterBossUI item in sureAllItems.Values)
        {
            item.gameObject.SetActive(false);
        }

        for (int i = 0; i < fetterBossList.Count; i++)
        {
            if (!sureAllItems.ContainsKey(i))
            {
                if (i < sureFetterPrefab.Length)
                {
                    if (sureFetterPrefab[i] != null)
                    {
                        // Null refData and callbacks make these entries display-only, with no add
                        // or cancel handlers.
                        sureFetterPrefab[i].SetData(fetterBossList[i], i, null, null, null);
                        sureAllItems.Add(i, sureFetterPrefab[i]);
                    }
                }
            }
            else
            {
                sureAllItems[i].SetData(fetterBossList[i], i, null, null, null);
            }

            if (sureAllItems.ContainsKey(i))
            {
                sureAllItems[i].gameObject.SetActive(true);
            }
        }

        if (sureBossGrid != null)
        {
            sureBossGrid.Reposition();
        }
    }

}
