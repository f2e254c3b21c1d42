/*
 * Main boxing club window. Awake asks the server for climb data and binds the buttons, and
 * HandEvent subscribes to the manager's info, reset, sweep and first-reward events. Info, reset
 * and sweep events all rebuild the window through UpdateData. That method caches the club info,
 * fills the labels and button states, and refreshes the five tower slots, the reward preview and
 * the first-clear effect. A first-reward claim refreshes only the reward panel and effect. The
 * button handlers send requests and wait for those events to redraw.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class BoxingClubWnd : GUIBase
{
    private const int MAX_LEVEL_SHOW = 5;
    /// <summary>
    /// Best tower needed to enable reset in the first check of UpdateData.
    /// </summary>
    private const int ENABLE_RESET_LEVEL = 5;

    public GameObject resetBtn;
    public GameObject viewRankBtn;
    public GameObject challengeBtn;
    public GameObject sweepBtn;
    public GameObject firstPassBtn;
    public GameObject firstPassEffect;    
    public UIGrid grid;
    public UILabel myRankLabel;
    public UILabel myScoreLabel;
    public UILabel resetCntLabel;
    public UILabel sweepLabel;
    public GameObject[] levelObjs = new GameObject[MAX_LEVEL_SHOW];
    public BoxingClubFirstRewardWnd BoxClubFirstWnd;

    /// <summary>
    /// Preview slots are keyed by index in the drop list, so items skipped by the profession filter
    /// leave unused keys.
    /// </summary>
    private Dictionary<int, ItemUI> DropItems = new Dictionary<int, ItemUI>();
    /// <summary>
    /// Set by UpdateData and read afterwards by the click and effect methods.
    /// </summary>
    private BoxingClubInfo boxClubInfo;

    private void Awake()
    {
        GameCenter.boxingClubMng.C2S_GetClimbTowerData();

        UIEventListener.Get(resetBtn).onClick = OnClickResetBtn;
        UIEventListener.Get(viewRankBtn).onClick = OnClickViewRankBtn;
        UIEventListener.Get(challengeBtn).onClick = OnClickChallengeBtn;
        UIEventListener.Get(sweepBtn).onClick = OnClickSweepBtn;
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.boxingClubMng.OnGetBoxClubInfo += UpdateData;
            GameCenter.boxingClubMng.OnBoxClubReset += onBoxClubReset;
            GameCenter.boxingClubMng.OnBoxClubSweep += onBoxClubSweep;
            GameCenter.boxingClubMng.OnBoxClubFirsetReward += onBoxClubPick;
        }
        else
        {
            GameCenter.boxingClubMng.OnGetBoxClubInfo -= UpdateData;
            GameCenter.boxingClubMng.OnBoxClubReset -= onBoxClubReset;
            GameCenter.boxingClubMng.OnBoxClubSweep -= onBoxClubSweep;
            GameCenter.boxingClubMng.OnBoxClubFirsetReward -= onBoxClubPick;
        }
    }

    void UpdateResetBtnState(bool _enable)
    {
        resetBtn.GetComponent<UIButton>().isEnabled = _enable;
    }

    void UpdateSweepBtnState(bool _enable)
    {
        sweepBtn.GetComponent<UIButton>().isEnabled = _enable;        
    }

    void onBoxClubReset()
    {
        UpdateData();
    }

    void onBoxClubSweep()
    {
        UpdateData();
    }

    /// <summary>
    /// A claim changes only reward statuses, so the tower slots and preview are not rebuilt.
    /// </summary>
    void onBoxClubPick()
    {
        if(BoxClubFirstWnd != null)
            BoxClubFirstWnd.UpdatePanel();

        UpdateFRewardEffect();
    }

    /// <summary>
    /// Shows the effect when any first-clear reward has status 1. It reads boxClubInfo, so
    /// UpdateData must have run first.
    /// </summary>
    void UpdateFRewardEffect()
    {
        if(firstPassEffect)
        {
            if (boxClubInfo.Rewards == null)
            {
                firstPassEffect.SetActive(false);
            }
            else
            {
                bool state = false;
                foreach (climb_tower_first_reward item in boxClubInfo.Rewards)
                {
                    if (item.stat == 1)
                    {
                        state = true;
                        break;
                    }
                }

                firstPassEffect.SetActive(state);
            }                        
        }        
    }

    void UpdateData()
    {        
        ResetWnd();
        boxClubInfo = GameCenter.boxingClubMng.BoxClubInfo;
        if (boxClubInfo == null)
        {
            Debug.LogWarning("Socket Data Error!");
            return;
        }
        myRankLabel.text = boxClubInfo.Rank.ToString();
        myScoreLabel.text = boxClubInfo.MaxTower.ToString();
        resetCntLabel.text = boxClubInfo.Times.ToString();
        sweepLabel.text = boxClubInfo.MaxTower.ToString();

        // A best tower of 4 disables reset and 5 enables it. The later UpdateResetBtnState call
        // sets it again from the remaining resets, and that call decides the final state.
        if (boxClubInfo.MaxTower >= ENABLE_RESET_LEVEL)
        {
            UpdateResetBtnState(true);
        }
        else
        {
            UpdateResetBtnState(false);
        }

        // Sweep is enabled only while the next tower is below the best. A stored tower of 3 means
        // CurrentTower is 4, so sweep is on with a best of 10 and off with a best of 4.
        if (boxClubInfo.CurrentTower >= boxClubInfo.MaxTower)
        {
            UpdateSweepBtnState(false);
        }
        else
        {
            UpdateSweepBtnState(true);
        }
        UpdateLevel();
        UpdateReward();
        UpdateFRewardEffect();
        UpdateResetBtnState();        
    }

    private void UpdateLevel()
    {
        for (int i = 0; i < MAX_LEVEL_SHOW; i++)
        {            
            BoxingClubLevel level = levelObjs[i].GetComponent<BoxingClubLevel>();
            if(level == null)
            {
                level = levelObjs[i].AddComponent<BoxingClubLevel>();
            }            
            level.UpdateData(i);
        }
    }

    /// <summary>
    /// Previews the next tower's clear reward. If that tower has no config, for example after the
    /// last tower, it falls back to the previous one.
    /// </summary>
    private void UpdateReward()
    {
        BoxingClubRef cfg = ConfigMng.Instance.GetBoxingClubRef(boxClubInfo.CurrentTower);
        if (cfg == null)
        {
            cfg = ConfigMng.Instance.GetBoxingClubRef(boxClubInfo.CurrentTower-1);
            if(cfg == null)
            {
                Debug.LogWarning("BoxingClubRef Error ! id :" + boxClubInfo.CurrentTower);
                return;
            }            
        }

        List<DropContentRef> itemCfg = ConfigMng.Instance.GetDropItemListByDropId(cfg.customsReward);
        if (itemCfg == null)
        {
            Debug.LogWarning("Drop Id Is not Exist ! id :" + cfg.customsReward);
            return;
        }
        for (int i = 0; i < itemCfg.Count; i++)
        {
            EquipmentInfo equipmentInfo = new EquipmentInfo(itemCfg[i].rewardItemId, itemCfg[i].rewardNum,EquipmentBelongTo.PREVIEW);
            // Same filter as the first-clear rows; NeedProf 0 matches every profession.
            if (equipmentInfo.NeedProf == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || equipmentInfo.NeedProf == 0)
            {
                if (!DropItems.ContainsKey(i))
                {
                    ItemUI itemUI = ItemUI.CreatNew(grid.transform, Vector3.zero, Vector3.one, true);
                    itemUI.FillInfo(equipmentInfo);
                    DropItems[i] = itemUI;
                    DropItems[i].gameObject.SetActive(true);
                }
                else
                {
                    DropItems[i].FillInfo(equipmentInfo);
                    DropItems[i].gameObject.SetActive(true);
                }                
            }           
        }
        // Runs after enabling so that reused and newly shown slots are laid out again.
        grid.Reposition();
    }

    /// <summary>
    /// Hides only the preview items; UpdateData overwrites the labels and buttons.
    /// </summary>
    private void ResetWnd()
    {
        foreach (ItemUI item in DropItems.Values)
        {
            if (item != null && item.gameObject != null)
            {
                item.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Enables reset while resets remain, regardless of the best tower. It does nothing before data
    /// arrives or when no button is set.
    /// </summary>
    void UpdateResetBtnState()
    {
        if (boxClubInfo == null)
            return;
        if (resetBtn == null)
            return;
        if (boxClubInfo.Times >0)
        {
            resetBtn.GetComponent<UIButton>().isEnabled = true;
        }
        else
        {
            resetBtn.GetComponent<UIButton>().isEnabled = false;           
        }
    }

    private void OnClickResetBtn(GameObject obj)
    {
        if (boxClubInfo == null)
            return;
        if (boxClubInfo.Times > 0)
        {
            // Asks for confirmation through client message 412 and sends the reset only from its
            // callback. With no resets left, the click does nothing.
            GameCenter.messageMng.AddClientMsg(412, delegate(object[] args)
            {
                GameCenter.boxingClubMng.C2S_ClimbTowerReset();
            });
        }

        
    }

    private void OnClickViewRankBtn(GameObject obj)
    {
        RankingWnd.OpenRankingWndByType(RankingButtonType.Arena, RankingDataType.Box);
    }

    private void OnClickChallengeBtn(GameObject obj)
    {
        // A CurrentTower past the table size means every tower is cleared, so message 438 is shown
        // instead of a challenge request.
        if (GameCenter.boxingClubMng.BoxClubInfo.CurrentTower > ConfigMng.Instance.GetBoxingClubRefTable().Count)
        {
            GameCenter.messageMng.AddClientMsg(438);
            return;
        }
        GameCenter.boxingClubMng.C2S_ClimbTowerChallenge();
    }

    private void OnClickSweepBtn(GameObject obj)
    {
        // Sent without a local check; the button's enabled state is the only gate.
        GameCenter.boxingClubMng.C2S_ClimbTowerSweep();
    }
}
