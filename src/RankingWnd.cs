/*
 * Drives a ranking window with five top tabs, each showing its own grid of toggles that pick one
 * ranking list. A tab click clears every toggle, checkmark and grid, shows that tab's checkmark
 * and grid, then simulates a click on one default toggle. That click reaches OnCheckChange, which
 * walks the toggles in a fixed order, fills the column headers from config, asks the ranking
 * manager for that list and switches to the rank sub window. The manager's update events all lead
 * to Refresh, which redraws only the player's own rank line. The player's camp, read once in
 * Awake, decides which variant of the camp-specific lists is requested.
 */
using UnityEngine;

/// <summary>
/// Inherits the open, close and event binding lifecycle of GUIBase; OnOpen, OnClose and HandEvent
/// each call the base version first.
/// </summary>
public class RankingWnd : GUIBase
{
    /// <summary>
    /// Shown together with the rank number when the manager reports a nonzero rank, and hidden by
    /// RefreshMyRank otherwise.
    /// </summary>
    public UILabel myRank;
    public UILabel myRankNum;       //我的排名
    public UILabel noMyRank;        //我的排名尚未上榜

    /// <summary>
    /// Column header labels; RefRankElement fills all four from the config entry of the selected
    /// list type and leaves them untouched when no entry exists.
    /// </summary>
    public UILabel rankLab;
    public UILabel nameLab;
    public UILabel belong;
    public UILabel fighting;

    /// <summary>
    /// Only tested for null in SetCheckChange: without it no list is requested and no sub window is
    /// opened, even though the toggles still change.
    /// </summary>
    public RankSubWnd unionWnd;
    public UIScrollView scrollview;
    public UITable table;

    //个人榜
    public UIButton personalBtn;
    /// <summary>
    /// Checkmark object shown while the personal tab is active; each tab has a matching check and
    /// grid pair below, switched as a group by SetBtnCheckmark and HideBtn.
    /// </summary>
    public GameObject personalCherk;
    public GameObject personalGrid;

    /// <summary>
    /// Sub toggles of the personal tab. Awake wires every toggle in this class to OnCheckChange,
    /// and the first one whose value is true decides which list is loaded.
    /// </summary>
    public UIToggle lev;
    public UIToggle wealth;
    public UIToggle achievement;

    //战力榜
    public UIButton fightBtn;
    public GameObject fightCheck;
    public GameObject fightGrid;

    public UIToggle worldFight;
    public UIToggle campFight;
    public UIToggle entourageFight;         //门客战力

    public UIToggle warrior;
    public UIToggle knight;
    public UIToggle mage;
    
    //荣誉榜
    public UIButton honorBtn;
    public GameObject honorCheck;
    public GameObject honorGrid;

    /// <summary>
    /// Honor toggles serve both camps: campHonor stands for CampHonorTwo and CampHonorThree,
    /// militaryHonor for the military pair, and myCampId chooses which variant is requested.
    /// </summary>
    public UIToggle campHonor;
    public UIToggle militaryHonor;

    //竞技榜
    public UIButton arenaBtn;
    public GameObject arenaCheck;
    public GameObject arenaGrid;

    public UIToggle arena;
    public UIToggle box;

    //膜拜榜
    public UIButton admirdBtn;
    public GameObject admirdCheck;
    public GameObject admirdGrid;

    public UIToggle admird;

    /// <summary>
    /// Copied from the main player once in Awake. Only the values 2 and 3 are acted on; any other
    /// camp gets no camp list request and no honor tab switch.
    /// </summary>
    protected int myCampId;

    /// <summary>
    /// Starting tab and list used by OnOpen; with these defaults the window opens on the personal
    /// tab with the level list.
    /// </summary>
    protected RankingButtonType rankingButtonType = RankingButtonType.Personal;
    protected RankingDataType rankingDataType = RankingDataType.Lev;

    /// <summary>
    /// Sets mutualExclusion and the NORMALWINDOW layer for the base window, binds click listeners
    /// to the tab buttons and every toggle, and caches the camp. Each binding is skipped when its
    /// reference is unset.
    /// </summary>
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (personalBtn!=null)
        {
            UIEventListener.Get(personalBtn.gameObject).onClick = OnClickPersonal;
        }

        if (fightBtn != null)
        {
            UIEventListener.Get(fightBtn.gameObject).onClick = OnClickFight;
        }

        if (honorBtn != null)
        {
            UIEventListener.Get(honorBtn.gameObject).onClick = OnClickHonor;
        }

        if (arenaBtn != null)
        {
            UIEventListener.Get(arenaBtn.gameObject).onClick = OnClickArena;
        }

        if (admirdBtn != null)
        {
            UIEventListener.Get(admirdBtn.gameObject).onClick = OnClickAdmire;
        }

        //个人榜
        if (lev!=null)
        {
            UIEventListener.Get(lev.gameObject).onClick = OnCheckChange;
        }

        if(wealth!=null)
        {
            UIEventListener.Get(wealth.gameObject).onClick = OnCheckChange;
        }

        if (achievement!=null)
        {
            UIEventListener.Get(achievement.gameObject).onClick = OnCheckChange;
        }

        //战力榜
        if(worldFight!=null)
        {
            UIEventListener.Get(worldFight.gameObject).onClick = OnCheckChange;
        }

        if(campFight!=null)
        {
            UIEventListener.Get(campFight.gameObject).onClick = OnCheckChange;
        }

        if(entourageFight!=null)
        {
            UIEventListener.Get(entourageFight.gameObject).onClick = OnCheckChange;
        }

        if(warrior!=null)
        {
            UIEventListener.Get(warrior.gameObject).onClick = OnCheckChange;
        }

        if(knight!=null)
        {
            UIEventListener.Get(knight.gameObject).onClick = OnCheckChange;
        }

        if(mage!=null)
        {
            UIEventListener.Get(mage.gameObject).onClick = OnCheckChange;
        }

        //荣誉榜
        if(campHonor!=null)
        {
            UIEventListener.Get(campHonor.gameObject).onClick = OnCheckChange;
        }

        if(militaryHonor!=null)
        {
            UIEventListener.Get(militaryHonor.gameObject).onClick = OnCheckChange;
        }

        //竞技榜
        if(arena!=null)
        {
            UIEventListener.Get(arena.gameObject).onClick = OnCheckChange;
        }

        if(box!=null)
        {
            UIEventListener.Get(box.gameObject).onClick = OnCheckChange;
        }

        //膜拜榜
        if(admird!=null)
        {
            UIEventListener.Get(admird.gameObject).onClick = OnCheckChange;
        }

        // Read once here; SetCheckChange and OnClickHonor branch on this cached value.
        myCampId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;
    }
    /// <summary>
    /// Reapplies the stored tab and list each time the window opens, which resets the toggles and
    /// starts a fresh list request through InitToggle.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        SubWndState(rankingButtonType, rankingDataType);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Subscribes Refresh to every list update event of the ranking manager when binding, and
    /// removes it from all of them when unbinding.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Removing before adding keeps Refresh subscribed at most once per event even if
            // binding runs twice in a row; removing a handler that is not present leaves the
            // delegate unchanged.
            GameCenter.rankingMng.OnWorldFightUpdate -= Refresh;
            GameCenter.rankingMng.OnCampFightUpdate -= Refresh;
            GameCenter.rankingMng.OnCampFightThreeUpdate -= Refresh;
            GameCenter.rankingMng.OnLevUpdate -= Refresh;
            GameCenter.rankingMng.OnEntourageFightUpdate -= Refresh;
            GameCenter.rankingMng.OnWealthUpdate -= Refresh;
            GameCenter.rankingMng.OnAchievementUpdate -= Refresh;
            GameCenter.rankingMng.OnCampHonorUpdate -= Refresh;
            GameCenter.rankingMng.OnCampHonorThreeUpdate -= Refresh;
            GameCenter.rankingMng.OnMilitaryHonorUpdate -= Refresh;
            GameCenter.rankingMng.OnMilitaryHonorThreeUpdate -= Refresh;
            GameCenter.rankingMng.OnWarriorUpdate -= Refresh;
            GameCenter.rankingMng.OnKnightUpdate -= Refresh;
            GameCenter.rankingMng.OnMageUpdate -= Refresh;
            GameCenter.rankingMng.OnArenaUpdate -= Refresh;
            GameCenter.rankingMng.OnAdmiredUpdate -= Refresh;
            GameCenter.rankingMng.OnBoxUpdate -= Refresh;

            GameCenter.rankingMng.OnWorldFightUpdate += Refresh;
            GameCenter.rankingMng.OnCampFightUpdate += Refresh;
            GameCenter.rankingMng.OnCampFightThreeUpdate += Refresh;
            GameCenter.rankingMng.OnLevUpdate += Refresh;
            GameCenter.rankingMng.OnEntourageFightUpdate += Refresh;
            GameCenter.rankingMng.OnWealthUpdate += Refresh;
            GameCenter.rankingMng.OnAchievementUpdate += Refresh;
            GameCenter.rankingMng.OnCampHonorUpdate += Refresh;
            GameCenter.rankingMng.OnCampHonorThreeUpdate += Refresh;
            GameCenter.rankingMng.OnMilitaryHonorUpdate += Refresh;
            GameCenter.rankingMng.OnMilitaryHonorThreeUpdate += Refresh;
            GameCenter.rankingMng.OnWarriorUpdate += Refresh;
            GameCenter.rankingMng.OnKnightUpdate += Refresh;
            GameCenter.rankingMng.OnMageUpdate += Refresh;
            GameCenter.rankingMng.OnArenaUpdate += Refresh;
            GameCenter.rankingMng.OnAdmiredUpdate += Refresh;
            GameCenter.rankingMng.OnBoxUpdate += Refresh;
        }
        else
        {
            GameCenter.rankingMng.OnWorldFightUpdate -= Refresh;
            GameCenter.rankingMng.OnCampFightUpdate -= Refresh;
            GameCenter.rankingMng.OnCampFightThreeUpdate -= Refresh;
            GameCenter.rankingMng.OnLevUpdate -= Refresh;
            GameCenter.rankingMng.OnEntourageFightUpdate -= Refresh;
            GameCenter.rankingMng.OnWealthUpdate -= Refresh;
            GameCenter.rankingMng.OnAchievementUpdate -= Refresh;
            GameCenter.rankingMng.OnCampHonorUpdate -= Refresh;
            GameCenter.rankingMng.OnCampHonorThreeUpdate -= Refresh;
            GameCenter.rankingMng.OnMilitaryHonorUpdate -= Refresh;
            GameCenter.rankingMng.OnMilitaryHonorThreeUpdate -= Refresh;
            GameCenter.rankingMng.OnWarriorUpdate -= Refresh;
            GameCenter.rankingMng.OnKnightUpdate -= Refresh;
            GameCenter.rankingMng.OnMageUpdate -= Refresh;
            GameCenter.rankingMng.OnArenaUpdate -= Refresh;
            GameCenter.rankingMng.OnAdmiredUpdate -= Refresh;
            GameCenter.rankingMng.OnBoxUpdate -= Refresh;
        }
    }

    /// <summary>
    /// 打开排行榜界面
    /// </summary>
    /// <param name="_type">一级菜单</param>
    /// <param name="_toggle">二级菜单</param>
    public static void OpenRankingWndByType(RankingButtonType _type,RankingDataType _toggle)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.NONE);

        RankingWnd t_ranking = GameCenter.uIMng.GetGui<RankingWnd>(string.Empty);
        if (t_ranking != null)
        {
            t_ranking.SubWndState(_type, _toggle);
        }
    }

    /// <summary>
    /// 切换按钮
    /// </summary>
    public void SubWndState(RankingButtonType _type,RankingDataType _toggle)
    {
        switch (_type)
        {
            case RankingButtonType.Personal:
                {
                    Personal(_toggle);
                    break;
                }
            case RankingButtonType.Fight:
                {
                    Camp(_toggle);
                    break;
                }
            case RankingButtonType.Honor:
                {
                    Military(_toggle);
                    break;
                }
            case RankingButtonType.Arena:
                {
                    Arena(_toggle);
                    break;
                }
            case RankingButtonType.Admire:
                {
                    Admire(_toggle);
                    break;
                }
        }
    }

    /// <summary>
    /// 初始状态
    /// </summary>
    public void InitToggle(RankingDataType _type)
    {
        switch (_type)
        {
            case RankingDataType.Lev:
                {
                    lev.SendMessage("OnClick", lev, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Wealth:
                {
                    wealth.SendMessage("OnClick", wealth, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Achievement:
                {
                    achievement.SendMessage("OnClick", achievement, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.WorldFight:
                {
                    worldFight.SendMessage("OnClick", worldFight, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.CampFightTwo:
                {
                    campFight.SendMessage("OnClick", campFight, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.EntourageFight:
                {
                    entourageFight.SendMessage("OnClick", entourageFight, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Warrior:
                {
                    warrior.SendMessage("OnClick", warrior, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Knight:
                {
                    knight.SendMessage("OnClick", knight, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Mage:
                {
                    mage.SendMessage("OnClick", mage, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            // Both camp honor variants share one toggle, since SetCheckChange reads myCampId to
            // pick the variant it requests. A type with no case here selects no toggle and so
            // loads nothing.
            case RankingDataType.CampHonorThree:
            case RankingDataType.CampHonorTwo:
                {
                    campHonor.SendMessage("OnClick", campHonor, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.MilitaryHonorTwo:
                {
                    militaryHonor.SendMessage("OnClick", militaryHonor, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Arena:
                {
                    arena.SendMessage("OnClick", arena, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Box:
                {
                    box.SendMessage("OnClick", box, SendMessageOptions.DontRequireReceiver);
                    break;
                }
            case RankingDataType.Admired:
                {
                    admird.SendMessage("OnClick", admird, SendMessageOptions.DontRequireReceiver);
                    break;
                }
        }
    }

    //Toggle修改时调用子界面
    void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    /// <summary>
    /// Takes the first toggle whose value is true, in a fixed order that differs from the tab
    /// order, then sets the headers, requests the data and switches to the rank sub window. The tab
    /// handlers clear every toggle before selecting one, which keeps this chain from picking a
    /// leftover toggle from another tab. If no toggle is on, nothing is requested.
    /// </summary>
    void SetCheckChange()
    {
        if (unionWnd == null)
        {
            return;
        }

        if (worldFight.value)
        {
            RefRankElement(RankingDataType.WorldFight);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.WorldFight);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (campFight.value)
        {
            // Headers always come from the CampFightTwo config entry; only the request differs by
            // camp. For example myCampId 3 shows the CampFightTwo headers but asks for
            // CampFightThree, while camp 1 gets the headers and the sub window but no request.
            RefRankElement(RankingDataType.CampFightTwo);
            if (myCampId == 2)
            {
                GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.CampFightTwo);
            }
            else if(myCampId == 3)
            {
                GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.CampFightThree);
            }
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (lev.value)
        {
            RefRankElement(RankingDataType.Lev);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Lev);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (entourageFight.value)
        {
            RefRankElement(RankingDataType.EntourageFight);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.EntourageFight);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (wealth.value)
        {
            RefRankElement(RankingDataType.Wealth);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Wealth);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (achievement.value)
        {
            RefRankElement(RankingDataType.Achievement);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Achievement);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (campHonor.value)
        {
            // Same camp split as the fight list: headers from CampHonorTwo, request CampHonorTwo
            // for camp 2 or CampHonorThree for camp 3.
            RefRankElement(RankingDataType.CampHonorTwo);
            if (myCampId == 2)
            {
                GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.CampHonorTwo);
            }
            else if (myCampId == 3)
            {
                GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.CampHonorThree);
            }
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (militaryHonor.value)
        {
            // Military honor follows the same split between its Two and Three variants, with
            // headers from the Two entry.
            RefRankElement(RankingDataType.MilitaryHonorTwo);
            if (myCampId == 2)
            {
                GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.MilitaryHonorTwo);
            }
            else if (myCampId == 3)
            {
                GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.MilitaryHonorThree);
            }
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (warrior.value)
        {
            RefRankElement(RankingDataType.Warrior);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Warrior);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (knight.value)
        {
            RefRankElement(RankingDataType.Knight);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Knight);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (mage.value)
        {
            RefRankElement(RankingDataType.Mage);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Mage);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (arena.value)
        {
            RefRankElement(RankingDataType.Arena);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Arena);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if (admird.value)
        {
            RefRankElement(RankingDataType.Admired);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Admired);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
        else if(box.value)
        {
            RefRankElement(RankingDataType.Box);
            GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Box);
            SwitchToSubWnd(SubGUIType.UNION_RANK);
        }
    }



    //个人榜
    void OnClickPersonal(GameObject _obj)
    {
        Personal(RankingDataType.Lev);
    }


    /// <summary>
    /// Tab body whose steps Camp, Military, Arena and Admire repeat: clear toggles and checkmarks,
    /// show this tab's checkmark, hide every grid then show this tab's grid, lay it out again, and
    /// finally select the given list. Clearing before InitToggle matters, because SetCheckChange
    /// takes the first true toggle and a leftover one from another tab would win.
    /// </summary>
    void Personal(RankingDataType _toggle)
    {
        SetToggleValue();
        SetBtnCheckmark();

        if (personalCherk != null)
        {
            personalCherk.SetActive(true);
        }
        HideBtn();

        if (personalGrid != null)
        {
            personalGrid.SetActive(true);
        }

        // The visible grid just changed, so the table lays out its children again and the scroll
        // view returns to its start before a list is picked.
        table.Reposition();
        scrollview.ResetPosition();

        InitToggle(_toggle);
    }


    //战力榜
    void OnClickFight(GameObject _obj)
    {
        Camp(RankingDataType.WorldFight);
    }


    void Camp(RankingDataType _toggle)
    {
        SetToggleValue();
        SetBtnCheckmark();

        if (fightCheck != null)
        {
            fightCheck.SetActive(true);
        }
        HideBtn();

        if (fightGrid != null)
        {
            fightGrid.SetActive(true);
        }

        table.Reposition();
        scrollview.ResetPosition();

        InitToggle(_toggle);
    }


    //荣誉榜
    void OnClickHonor(GameObject _obj)
    {
        if(myCampId == 2)
        {
            Military(RankingDataType.CampHonorTwo);
        }
        else if(myCampId == 3)
        {
            Military(RankingDataType.CampHonorThree);
        }
    }


    /// <summary>
    /// Honor tab body; same steps as Personal with the honor checkmark and grid.
    /// </summary>
    void Military(RankingDataType _toggle)
    {
        SetToggleValue();
        SetBtnCheckmark();

        if (honorCheck != null)
        {
            honorCheck.SetActive(true);
        }
        HideBtn();

        if (honorGrid != null)
        {
            honorGrid.SetActive(true);
        }

        table.Reposition();
        scrollview.ResetPosition();

        InitToggle(_toggle);
    }


    //竞技榜
    void OnClickArena(GameObject _obj)
    {
        Arena(RankingDataType.Arena);
    }


    /// <summary>
    /// Arena tab body; same steps as Personal with the arena checkmark and grid.
    /// </summary>
    void Arena(RankingDataType _toggle)
    {
        SetToggleValue();
        SetBtnCheckmark();

        if (arenaCheck != null)
        {
            arenaCheck.SetActive(true);
        }
        HideBtn();

        if (arenaGrid != null)
        {
            arenaGrid.SetActive(true);
        }

        table.Reposition();
        scrollview.ResetPosition();

        InitToggle(_toggle);
    }


    //膜拜榜
    void OnClickAdmire(GameObject _obj)
    {
        Admire(RankingDataType.Admired);
    }


    /// <summary>
    /// Admire tab body; same steps as Personal with the admire checkmark and grid.
    /// </summary>
    void Admire(RankingDataType _toggle)
    {
        SetToggleValue();
        SetBtnCheckmark();

        if (admirdCheck != null)
        {
            admirdCheck.SetActive(true);
        }
        HideBtn();

        if (admirdGrid != null)
        {
            admirdGrid.SetActive(true);
        }

        table.Reposition();
        scrollview.ResetPosition();

        InitToggle(_toggle);
    }


    /// <summary>
    /// Turns off all fourteen sub toggles across every tab, skipping unset ones, so the caller's
    /// following InitToggle leaves the chosen toggle as the one SetCheckChange finds.
    /// </summary>
    void SetToggleValue()
    {
        if (worldFight != null)
        {
            worldFight.Set(false);
        }

        if (campFight != null)
        {
            campFight.Set(false);
        }

        if (lev != null)
        {
            lev.Set(false);
        }

        if (entourageFight != null)
        {
            entourageFight.Set(false);
        }

        if (wealth != null)
        {
            wealth.Set(false);
        }

        if (achievement != null)
        {
            achievement.Set(false);
        }

        if (campHonor != null)
        {
            campHonor.Set(false);
        }

        if (militaryHonor != null)
        {
            militaryHonor.Set(false);
        }

        if (warrior != null)
        {
            warrior.Set(false);
        }

        if (knight != null)
        {
            knight.Set(false);
        }

        if (mage != null)
        {
            mage.Set(false);
        }

        if (arena != null)
        {
            arena.Set(false);
        }

        if (admird != null)
        {
            admird.Set(false);
        }

        if (box != null)
        {
            box.Set(false);
        }
    }

    /// <summary>
    /// Hides the checkmarks of all five tab buttons; the caller then shows the one for the chosen
    /// tab.
    /// </summary>
    void SetBtnCheckmark()
    {
        if (personalCherk!=null)
        {
            personalCherk.SetActive(false);
        }

        if (fightCheck != null)
        {
            fightCheck.SetActive(false);
        }   

		if (honorCheck != null)
        {
            honorCheck.SetActive(false);
        }  

		if (arenaCheck != null)
        {
            arenaCheck.SetActive(false);
        }   

		if (admirdCheck != null)
        {
            admirdCheck.SetActive(false);
        }    
    }

    /// <summary>
    /// Hides the toggle grids of all five tabs, so only the grid the caller reactivates stays
    /// visible.
    /// </summary>
    void HideBtn()
    {
        if (personalGrid!=null)
        {
            personalGrid.SetActive(false);
        }
        
        if(fightGrid!=null)
        {
            fightGrid.SetActive(false);
        }

        if (honorGrid != null)
        {
            honorGrid.SetActive(false);
        }
        
        if(arenaGrid!=null)
        {
            arenaGrid.SetActive(false);
        }

        if(admirdGrid!=null)
        {
            admirdGrid.SetActive(false);
        }
    }

    /// <summary>
    /// Handler for all seventeen ranking update events; it only redraws the player's own rank line.
    /// </summary>
    private void Refresh()
    {
        RefreshMyRank();
    }

    /// <summary>
    /// 刷新我的排名
    /// </summary>
    private void RefreshMyRank()
    {
        if(GameCenter.rankingMng.MyRanking == 0)
        {
            if(myRank != null)
            {
                myRank.gameObject.SetActive(false);
            }
            if(noMyRank != null)
            {
                noMyRank.gameObject.SetActive(true);
            }
        }
        else
        {
            if(myRank != null)
            {
                myRank.gameObject.SetActive(true);
            }
            if(noMyRank != null)
            {
                noMyRank.gameObject.SetActive(false);
            }
            if(myRankNum != null)
            {
                myRankNum.text = string.Empty;
                myRankNum.text = "[b]" + GameCenter.rankingMng.MyRanking.ToString();
            }
        }
    }

    //刷新头部
    void RefRankElement(RankingDataType _type)
    {
        RankElementRef t_ref = ConfigMng.Instance.GetRankElementRef((int)_type);
        if (t_ref != null)
        {
            if (rankLab != null)
            {
                rankLab.text = t_ref.rank;
            }

            if (nameLab != null)
            {
                nameLab.text = t_ref.name;
            }

            if (belong != null)
            {
                belong.text = t_ref.belong;
            }

            if (fighting != null)
            {
                fighting.text = t_ref.fighting;
            }
        }
        else
        {
            Debug.LogError("排行榜显示元素表中找不到id为：" + ((int)_type).ToString() + " 的配置");
        }
    }

}
