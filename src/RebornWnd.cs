/*
 * Field death window offering up to three revive choices; the scene type decides which are
 * visible, whether a cost and cooldown show, and whether auto revive starts. OnOpen greys the
 * camera, releases the first-charge and grow guides, and calls OpenWnd. OpenWnd resets every panel
 * with SetAllTrue, hides options per scene, runs the cooldown and cost steps when needed, and
 * opens the timer window when AutoRelive is set. Each button sends a revive request of type 1, 2
 * or 3. OnRebornEvent calls Refresh, which asks for the count again, may walk the player back to a
 * saved position, closes the windows and opens a follow-up tip.
 */
using UnityEngine;

public class RebornWnd : GUIBase {
    /// <summary>
    /// Indexes 0 to 2 are the option panels; OpenWnd hides some of them per scene, and SetAllTrue
    /// shows all three again.
    /// </summary>
    public GameObject[] rebornType = new GameObject[3];
    public UIButton rebornToCity;
    public UIButton rebornCurMap;
    public UIButton rebornCurPoint;
    public UILabel rebornBtnLab;
    public UILabel costNum;
    public GameObject costObj;
    public UILabel rebornTimesLab;
    public UITimer CDTime;
    public GameObject hasMethod;
    public GameObject noMethod;
    protected bool isEnough;
    /// <summary>
    /// Reset to true on each opening and cleared by any revive click, so Refresh walks the player
    /// back only for a type-2 revive that no click here requested.
    /// </summary>
    protected bool goAutoFight = true;//记录是否执行寻路

    /// <summary>
    /// 初始化界面
    /// </summary>
    protected void Awake() {
        if(rebornToCity == null) {
            Debug.LogError("rebornToCity 预制为空");
        }
        if(rebornCurMap == null) {
            Debug.LogError("rebornCurMap 预制为空");
        }
        if(rebornCurPoint == null) {
            Debug.LogError("rebornCurPoint 预制为空");
        }
        if(rebornBtnLab == null) {
            Debug.LogError("rebornBtnLab 预制为空");
        }
        if(costNum == null) {
            Debug.LogError("costNum 预制为空");
        }
        if(costObj == null) {
            Debug.LogError("costObj 预制为空");
        }
        if(rebornTimesLab == null) {
            Debug.LogError("rebornTimesLab 预制为空");
        }
        if(CDTime == null) {
            Debug.LogError("CDTime 预制为空");
        }
        if(hasMethod == null) {
            Debug.LogError("hasMethod 预制为空");
        }
        if(noMethod == null) {
            Debug.LogError("noMethod 预制为空");
        }

        // Asked once per instance; the reply raises OnGetRebornTimesEvent, which HandEvent routes
        // to CostForReborn.
        GameCenter.rebornMng.C2S_GetRebornTimes();

        if(rebornToCity != null) {
            UIEventListener.Get(rebornToCity.gameObject).onClick = ClickRebornToCity;
        }
        if(rebornCurMap != null) {
            UIEventListener.Get(rebornCurMap.gameObject).onClick = ClickRebornCurMap;
        }
        if(rebornCurPoint != null) {
            UIEventListener.Get(rebornCurPoint.gameObject).onClick = ClickRebornCurPoint;
        }

        mutualExclusion = false;
    }

    /// <summary>
    /// 窗口打开时调用
    /// </summary>
    protected override void OnOpen() {
        base.OnOpen();
        if(GameCenter.cameraMng != null) {
            GameCenter.cameraMng.MainCameraSetGray(true);
        }
        goAutoFight = true;
        // Releases both follow-up windows that an earlier Refresh may have opened.
        GameCenter.uIMng.ReleaseGUI(GUIType.GROWCANONGUIDE);
        GameCenter.uIMng.ReleaseGUI(GUIType.FIRSTCHARGETIP);
        OpenWnd();
    }

    protected override void OnClose() {
        base.OnClose();
        if(GameCenter.cameraMng != null) {
            GameCenter.cameraMng.MainCameraSetGray(false);
        }
    }

    /// <summary>
    /// 注册界面内的各种事件
    /// </summary>
    /// <param name="_bind">标识符，为 true 则注册事件，否则注销事件</param>
    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if(_bind) {
            GameCenter.rebornMng.OnRebornEvent += Refresh;
            GameCenter.rebornMng.OnGetRebornTimesEvent += CostForReborn;
        }
        else {
            GameCenter.rebornMng.OnRebornEvent -= Refresh;
            GameCenter.rebornMng.OnGetRebornTimesEvent -= CostForReborn;
        }
    }

    /// <summary>
    /// 主角已不在死亡状态时关闭窗口
    /// </summary>
    private void Update() {
        // Checked every frame, so the window closes as soon as the player is alive, even if
        // OnRebornEvent never reaches it.
        if(!GameCenter.curMainPlayer.isDead) {
            GameCenter.uIMng.ReleaseGUI(GUIType.DEADWND);
        }
    }

    /// <summary>
    /// 打开窗口
    /// </summary>
    protected void OpenWnd() {
        bool idShowCost = true;
        bool isOpenCountDown = false;
        // Starts false; only the PEACEFIELD and CAMPFIELD cases below set it to true.
        GameCenter.rebornMng.AutoRelive = false;

        // The reset comes first because panels hidden for an earlier scene type would otherwise
        // stay hidden.
        SetAllTrue();
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if(sceneRef == null) {
            Debug.LogError("找不到ID为：" + GameCenter.mainPlayerMng.MainPlayerInfo.SceneID + "的场景配置，场景表，策划：张明");
            // Returning here skips the cooldown, cost and timer steps and leaves every panel
            // shown.
            return;
        }
        // By scene: CITY shows only panel 2 with no cost. PEACEFIELD and CAMPFIELD keep all panels
        // and add a cooldown and auto revive. SCUFFLEFIELD shows only panel 2 with a cooldown and
        // no cost. DUNGEONS hides panel 1. BATTLEFIELD and COUNTRYWARFIELD hide all three panels
        // and show noMethod.
        switch(sceneRef.sort) {
            case SceneType.CITY:
                if(rebornType[0] != null) {
                    rebornType[0].SetActive(false);
                }
                if(rebornType[1] != null) {
                    rebornType[1].SetActive(false);
                }
                idShowCost = false;
                break;
            case SceneType.PEACEFIELD:
                GameCenter.rebornMng.AutoRelive = true;
                isOpenCountDown = true;
                break;
            case SceneType.CAMPFIELD:
                isOpenCountDown = true;
                GameCenter.rebornMng.AutoRelive = true;
                break;
            case SceneType.SCUFFLEFIELD:
                if(rebornType[0] != null) {
                    rebornType[0].SetActive(false);
                }
                if(rebornType[1] != null) {
                    rebornType[1].SetActive(false);
                }
                idShowCost = false;
                isOpenCountDown = true;
                GameCenter.rebornMng.AutoRelive = false;
                break;
            case SceneType.DUNGEONS:
                if(rebornType[1] != null) {
                    rebornType[1].SetActive(false);
                }
                break;
            case SceneType.BATTLEFIELD:
            case SceneType.COUNTRYWARFIELD:
                if(rebornType[0] != null) {
                    rebornType[0].SetActive(false);
                }
                if(rebornType[1] != null) {
                    rebornType[1].SetActive(false);
                }
                if(rebornType[2] != null) {
                    rebornType[2].SetActive(false);
                }                
                if(noMethod != null) {
                    noMethod.SetActive(true);
                }
                if(hasMethod != null) {
                    hasMethod.SetActive(false);
                }                
                break;
            default:
                break;
        }

        if(isOpenCountDown) {
            CountDown();
        }

        if(idShowCost) {
            CostForReborn();
        }

        // With auto revive on, the timer window opens and OnCountDownEvent, if anything subscribes
        // to it, receives 30.
        if(GameCenter.rebornMng.AutoRelive) {
            GameCenter.uIMng.SwitchToUI(GUIType.TIMER, GUIType.NONE);
            if(GameCenter.countDownMng.OnCountDownEvent != null) {
                GameCenter.countDownMng.OnCountDownEvent(30);
            }
        }
    }

    /// <summary>
    /// 冷却结束后才可以点击本地图复活
    /// </summary>
    protected void CountDown() {
        ParaConfigRef para = ConfigMng.Instance.GetParaRef(503);
        if(para == null) {
            Debug.LogError("找不到id为：503的常量配置，常量表，张明");
            return;
        }
        // Time.time is cut to whole seconds here so it can be compared with SuccessTime.
        int curTime = (int)Time.time;
        int subTime = curTime - GameCenter.rebornMng.SuccessTime;
        // A SuccessTime of 0 enables the button at once. Example: with param 503 at 10,
        // SuccessTime 100 and curTime 104, subTime is 4, so the button stays off and the timer
        // ends at 104 + 10 - 4 = 110.
        if(GameCenter.rebornMng.SuccessTime != 0 && subTime < para.val) {
            if(rebornCurMap != null) {
                rebornCurMap.isEnabled = false;
            }
            if(CDTime != null) {
                CDTime.gameObject.SetActive(true);
                CDTime.StartTimer(curTime + (int)para.val - subTime);
                CDTime.onTimeOut = delegate (GameObject x) {
                    rebornCurMap.isEnabled = true;
                    CDTime.gameObject.SetActive(false);
                };
            }
        }
        else {
            if(CDTime != null) {
                CDTime.gameObject.SetActive(false);
            }
            if(rebornCurMap != null) {
                rebornCurMap.isEnabled = true;
            }
        }
    }

    /// <summary>
    /// 花费区域
    /// </summary>
    protected void CostForReborn() {
        // Same -1 guard as the dungeon window, but it logs at normal level here.
        if(GameCenter.rebornMng.RebornTimes == -1) {
            Debug.Log("RebornTimes 为 -1，请确认是否收到当日复活次数");
            return;
        }
        ParaConfigRef para1 = ConfigMng.Instance.GetParaRef(501);
        ParaConfigRef para2 = ConfigMng.Instance.GetParaRef(502);
        if(para1 == null || para2 == null) {
            Debug.LogError("找不到id为：501或502的常量配置，策划：张明");
            return;
        }
        // Same linear price: if 501 were 10 and 502 were 5, a count of 3 costs 10 + 5 * 3 = 25.
        int cost = (int)(para1.val + para2.val * GameCenter.rebornMng.RebornTimes);
        if(costObj != null) {
            costObj.gameObject.SetActive(true);
        }
        if(costNum != null) {
            costNum.text = "[b]" + cost.ToString();
        }
        if(rebornTimesLab != null) {
            rebornTimesLab.text = "[b]" + GameCenter.rebornMng.RebornTimes;
        }

        int bindDiamond = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.BindDiamond);
        int diamond = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource(ActorBaseTag.Diamond);
        // Too few diamonds also turns off the gradient on rebornBtnLab; the else branch turns it
        // back on once funds cover the price.
        if(bindDiamond + diamond < cost) {
            isEnough = false;
            if(rebornCurPoint != null) {
                rebornCurPoint.isEnabled = false;
            }
            if(rebornBtnLab != null) {
                rebornBtnLab.applyGradient = false;
            }
        }
        else {
            isEnough = true;
            if(rebornCurPoint != null) {
                rebornCurPoint.isEnabled = true;
            }
            if(rebornBtnLab != null) {
                rebornBtnLab.applyGradient = true;
            }
        }
    }

    protected void SetAllTrue() {
        if(rebornType[0] != null) {
            rebornType[0].SetActive(true);
        }
        if(rebornType[1] != null) {
            rebornType[1].SetActive(true);
        }
        if(rebornType[2] != null) {
            rebornType[2].SetActive(true);
        }
        if(noMethod != null) {
            noMethod.SetActive(false);
        }
        if(hasMethod != null) {
            hasMethod.SetActive(true);
        }
    }

    /// <summary>
    /// Each click clears goAutoFight before it sends the request, so the Refresh that follows does
    /// not start a path walk.
    /// </summary>
    protected void ClickRebornToCity(GameObject go) {
        goAutoFight = false;
        GameCenter.rebornMng.C2S_AskReborn(1);
    }

    protected void ClickRebornCurMap(GameObject go) {
        goAutoFight = false;
        GameCenter.rebornMng.C2S_AskReborn(2);
    }

    /// <summary>
    /// Only this option checks isEnough; with too little money it shows message 12/209 and leaves
    /// goAutoFight unchanged.
    /// </summary>
    protected void ClickRebornCurPoint(GameObject go) {
        if(!isEnough) {
            GameCenter.messageMng.AddClientMsg(12, 209, false);
            return;
        }
        goAutoFight = false;
        GameCenter.rebornMng.C2S_AskReborn(3);
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    /// <param name="_rebornType">刷新ui时传入的重生类型,参考枚举:RebornType</param>
    protected void Refresh(int _rebornType) {
        if(GameCenter.cameraMng != null) {
            GameCenter.cameraMng.MainCameraSetGray(false);
        }

        if(GameCenter.rebornMng != null) {
            GameCenter.rebornMng.C2S_GetRebornTimes();
        }

        // Set to true here; FirstChargeTipWnd and GrowCanonWnd clear it when they close.
        GameCenter.settlementMng.NeedStongWnd = true;
        // The walk to CurPlayerPos in the current scene runs only for type 2 while goAutoFight is
        // still true.
        if(_rebornType == 2 && goAutoFight) {
            PathFindUtility.TraceToScene(GameCenter.curGameStage.SceneID, GameCenter.rebornMng.CurPlayerPos);
            GameCenter.curMainPlayer.GoTrace();
        }

        GameCenter.uIMng.ReleaseGUI(GUIType.TIMER);
        GameCenter.uIMng.ReleaseGUI(GUIType.DEADWND);
        GameCenter.rebornMng.AutoRelive = false;

        //复活到指定场景时，如果有首冲档位，就弹相应tips，如果没有就弹成长基金
        if(GameCenter.curGameStage.SceneType == SceneType.CAMPFIELD || GameCenter.curGameStage.SceneType == SceneType.CITY
            || GameCenter.curGameStage.SceneType == 0 || GameCenter.curGameStage.SceneType == SceneType.SCUFFLEFIELD) {
            // A ChargeTimes of 0 opens the first-charge tip, and any other count opens the grow
            // guide; the condition above also accepts a scene type value of 0.
            if(GameCenter.rechargeRewardMng.ChargeTimes == 0) {
                GameCenter.uIMng.SwitchToUI(GUIType.FIRSTCHARGETIP, GUIType.NONE);
            }
            else {
                GameCenter.uIMng.SwitchToUI(GUIType.GROWCANONGUIDE, GUIType.NONE);
            }
        }
    }
}
