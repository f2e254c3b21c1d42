/*
 * Drives one of five tower slots in the boxing club window. It picks which tower the slot shows
 * from its index and the current tower config, then switches between the finished, ongoing and
 * unfinished looks. UpdateData reads the config table size, the manager's current tower config and
 * the club info, so that data must be loaded first. The state is chosen by comparing tower levels
 * (boxLevel) rather than ids.
 */
using UnityEngine;

public class BoxingClubLevel : MonoBehaviour
{
    private const int STAY_LEVEL = 2;

    public GameObject unFinishedObj;
    public GameObject finishObj;
    public GameObject onGoingObj;
    public UILabel levelNumLabel;
    public UILabel onGoingGSLabel;
    public UILabel unFinishedGSLabel;

    /// <summary>
    /// Replaced by the config table size on every UpdateData.
    /// </summary>
    private int MaxLevel = 100;

    enum LevelState
    {
        UnFinished,
        Finish,
        OnGoing
    };

    void Start()
    { 
        
    }

    public void UpdateData(int index)
    {
        MaxLevel = ConfigMng.Instance.GetBoxingClubRefTable().Count;

        BoxingClubRef cfg = GameCenter.boxingClubMng.CurBoxClubRef;
        if (cfg == null)
        {
            return;
        }
        // Picks a five-tower window: towers 1 to 5 near the start, the last five near the end, and
        // otherwise two below to two above the current tower.
        int targetTowerId = 0;

        if (cfg.id <= 3) // 显示前5  
        {
            targetTowerId = index+1;
        }
        else if (cfg.id > MaxLevel - 2)
        {
            // With 100 towers, id 99 gives 99-(4-index-1) = 96+index, and id 100 also gives
            // 96+index, so both show towers 96 to 100.
            targetTowerId = cfg.id - (4 - index-(MaxLevel-cfg.id));           
        }
        else
        {
            // All three branches reduce to id-2+index. For id 10 this shows towers 8 to 12, with
            // index 2 on tower 10.
            if (index < STAY_LEVEL)
            {
                targetTowerId = cfg.id - STAY_LEVEL + index;
            }
            else if (index == STAY_LEVEL)                                      //index为2时，targetTowerId=现有塔层
            {
                targetTowerId = cfg.id;
            }
            else if (index > STAY_LEVEL)
            {
                targetTowerId = cfg.id - STAY_LEVEL + index;
            }
            
        }

        // When the target tower has no config, the slot keeps its previous state and text.
        BoxingClubRef lvCfg = ConfigMng.Instance.GetBoxingClubRef(targetTowerId); // 第几关
        if (lvCfg != null)
        {
            levelNumLabel.text = lvCfg.boxLevel.ToString();

            // At the same level, towers below CurrentTower are done. The rest is the tower in
            // progress, which shows its gs value.
            if (lvCfg.boxLevel == cfg.boxLevel)
            {
                if (lvCfg.id < GameCenter.boxingClubMng.BoxClubInfo.CurrentTower)
                {
                    UpdateLevelState(lvCfg, LevelState.Finish);                                 
                }
                else
                {
                    onGoingGSLabel.text = lvCfg.gs.ToString();
                    UpdateLevelState(lvCfg, LevelState.OnGoing);
                }
            }
            else if (lvCfg.boxLevel > cfg.boxLevel)
            {
                // A higher level has not been reached yet and shows its gs; a lower level counts
                // as finished.
                unFinishedGSLabel.text = lvCfg.gs.ToString();
                UpdateLevelState(lvCfg, LevelState.UnFinished);
            }
            else
            {
                UpdateLevelState(lvCfg, LevelState.Finish);
            }
        }
    }

    private void UpdateLevelState(BoxingClubRef _cfg, LevelState _state)
    {
        if (_state == LevelState.Finish)
        {
            unFinishedObj.SetActive(false);
            finishObj.SetActive(true);
            onGoingObj.SetActive(false);
        }
        else if (_state == LevelState.OnGoing)
        {
            unFinishedObj.SetActive(false);
            finishObj.SetActive(false);
            onGoingObj.SetActive(true);
        }
        else if (_state == LevelState.UnFinished)
        {
            unFinishedObj.SetActive(true);
            finishObj.SetActive(false);
            onGoingObj.SetActive(false);
        }
    }
}
