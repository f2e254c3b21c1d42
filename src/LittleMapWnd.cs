/*
 * Runs the top-window-layer mini-map HUD. Awake wires button clicks, HandEvent(true) attaches
 * handlers to player and manager events, and HandEvent(false) removes the same set. OnOpen then
 * pulls current state from the GameCenter managers into labels, countdown timers, red points and
 * button open states. The map is a texture under mapCtrl, and markers for mobs, NPCs, teammates
 * and fly points are children of mapCtrl kept in dictionaries keyed by object id. mapCtrl is
 * shifted whenever the player's sector changes, which keeps the player centred in the frame. Tip
 * helpers share the hasWilfare and hasTfRedTip flags, which NewWelfareRedTip combines into one
 * welfare indicator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// Fields are widgets assigned in the scene, and many handlers null-check the optional ones before
/// use. Private state holds the main player, the scene config, the marker dictionaries and the
/// welfare and TF box tip flags read by NewWelfareRedTip.
/// </summary>
public class LittleMapWnd : GUIBase
{
    /// <summary>
    /// Tird display: RefreshTirdValue writes "current/max" into tirdValues and the same ratio into
    /// tirdSldier. Clicking tirdDes activates tirdContent, and WetherShowTirdUI shows tirdDes only
    /// in scenes whose config has fatigueEnable set.
    /// </summary>
    public GameObject tirdContent;
    public UILabel tirdValues;
    public GameObject tirdDes;
    public UISlider tirdSldier;

    /// <summary>
    /// A click on ButtonAnim toggles its own collider and the TweenRotation on ButtonAnimBackgroud
    /// after a 0.1 s delay.
    /// </summary>
    public GameObject ButtonAnim;
    public UISprite ButtonAnimBackgroud;
    /// <summary>
    /// Only OpenNewbieGuide touches animObj; it moves the direction from Toggle back to Forward.
    /// </summary>
    public UIPlayTween animObj;

    /// <summary>
    /// SetTweenSize reads this texture's height to set how far tweenAnim's TweenPosition moves.
    /// </summary>
    public UITexture maptexture;
    public GameObject tweenAnim;

    //left
    // 商城
    public CanDisButton mallBtn;
    // 宝物活动
    public CanDisButton treasuresActiveBtn;
    /// <summary>
    /// Counts down to TreasureEndTime; when it expires, TreasureTime hides both this timer and
    /// treasuresActiveBtn.
    /// </summary>
    public UITimer treasureTime;
    // 社交
    public CanDisButton friendBtn;
    //排行榜
    public CanDisButton rankButton;
    //邮箱
    public GameObject mailBtn;
    //每日
    public CanDisButton dailyBtn;
    // 通用奖励
    public CanDisButton commondRewardBtn;
    //在线时间
    public UITimer onlineTime;
    /// <summary>
    /// dartTime and kingWarTime are given an end time on the realtimeSinceStartup clock (remaining
    /// seconds plus now). On expiry they call OutTime or KingOutTime, which can show a one-time
    /// prompt.
    /// </summary>
    public UITimer dartTime;
    public UITimer kingWarTime;
    //新探险下次时间 提示
    public GameObject adventureTip;
    // 随机宝箱
    public CanDisButton randChestBtn;
    // 探险
    public CanDisButton exploreBtn;
    //英雄远征
    public CanDisButton heroExpeditionBtn;
    //英雄远征的状态
    public GameObject TaskDoingObj; // 正在进行的任务
    public GameObject TaskFinishObj; // 已经完成的任任务
    /// <summary>
    /// SetHeroExpedState shows one of TaskDoingObj or TaskFinishObj, or neither, and runs heroTimer
    /// only while a task has positive time left.
    /// </summary>
    public UITimer heroTimer;
    //国家战
    public UIButton countryFight;
    /// <summary>
    /// SetCountryWarTime activates prepareObj for campMng state 0 and fightingObj for state 1, then
    /// restarts countryWarTimer.
    /// </summary>
    public GameObject prepareObj;
    public GameObject fightingObj;
    public UITimer countryWarTimer;
    //帮助
    public CanDisButton dailyEventHelperBtn;
    /// <summary>
    /// SetRedPoint turns this on when the treasure book's current daily info has a reward that can
    /// be claimed.
    /// </summary>
    public GameObject dailyEventHelperRedObj;
    //下
    public UILabel localPlace;
    /// <summary>
    /// Shows the player's position as "(x,z)". FixedUpdate also uses its presence to decide whether
    /// to rotate the player arrow.
    /// </summary>
    public UILabel localPos;
    //当前线路
    public UILabel localLine;

    /// <summary>
    /// Scene config for the stage that was current in Awake. OnOpen shows its name in localPlace,
    /// and nothing below reassigns it.
    /// </summary>
    private SceneRef senceref;
    /// <summary>
    /// Set in Awake and re-fetched by HandEvent(true) when null. HandEvent(false) clears it, so it
    /// is valid only between binding and unbinding.
    /// </summary>
    private MainPlayer mainPlayer;

    public UIPlayAnimation uIPlayAnimation;
    public UIButton TFBoxButton;
    public GameObject TFBoxTip;
    public GameObject TFBoxEffectTip;
    public UITimer TFBoxtimer;
    public UIButton growBookButton;
    public UIButton beginGameButton;
    /// <summary>
    /// RefOpenServicePoint shows this when any of the four open-service red flags is set.
    /// </summary>
    public GameObject openServiceTip;
    /// <summary>
    /// BeginGameTime counts OpenServiceWholeTimes down with this timer and hides it and
    /// beginGameButton on expiry.
    /// </summary>
    public UITimer beginGameTime;
    public GameObject activeMinderBtn;///节日活动按钮
    public UISpriteEx activeMinderPic;///节日活动按钮的图片
    public UILabel activeMinderName;///节日活动按钮的名称
    public UITimer activeMinderTime;///节日活动按钮的计时器
    public UITimer activeMinderEndTime;///节日活动按钮隐藏计时器
    /// <summary>
    /// Remaining seconds read from dartMng in DartTime. The value is relative; dartTime receives it
    /// plus realtimeSinceStartup.
    /// </summary>
    protected int dartReaminTime;

    public CanDisButton sevenTargetBtn;
    /// <summary>
    /// RefSevenTargetPoint copies sevenTargetMng.targetRedPoint and targetEffect into these two
    /// objects.
    /// </summary>
    public GameObject targetRedPointObj;
    public GameObject targetEffectObj;

    /// <summary>
    /// RefreshRechargeLab activates one of firstLab, againLab, weekLab, monthLab or greatValueLab
    /// according to the recharge state. Clicking greatValueBtn opens the recharge window that
    /// matches the same state.
    /// </summary>
    public GameObject greatValueBtn;
    public GameObject firstLab;
    public GameObject againLab;
    public GameObject weekLab;
    public GameObject monthLab;
    public GameObject greatValueLab;
    /// <summary>
    /// RefRechargeRedPoint turns this on when the first reward is claimable or any recharge
    /// red-point collection has entries.
    /// </summary>
    public GameObject rechargeRedPoint;

    /// <summary>
    /// Reused by RefreshTirdValue, which empties it before each rebuild, so no new builder is
    /// allocated per update.
    /// </summary>
    protected StringBuilder tirdsb = new StringBuilder(128);

    public GameObject randChestTip;          //随机宝箱红点提示
    public GameObject commondRewardTip;      //福利红点提示
    public GameObject signTip;               //签到红点提示
    public GameObject welfareTipOut;         // 福利条目页面下的提示消息
    public UILabel newMailTip;               // 邮箱提示
    public GameObject societyObjTip;         //社交入口提示


    /// <summary>
    /// Shown while the welfare or society panel is expanded. Pressing it collapses both panels
    /// through CloseEntrance.
    /// </summary>
    public GameObject blankSpaceBtn;
    public GameObject chanllengBtn;
    public GameObject jackpotBtn;
    public GameObject welfareBtn;
    /// <summary>
    /// NewWelfareRedTip shows this when hasWilfare or hasTfRedTip is true.
    /// </summary>
    public GameObject welfareTipRedObj;
    public GameObject societyBtn;
    /// <summary>
    /// welfareObj and societyObj use playDirection as an open/closed flag. Forward means collapsed,
    /// so the next click expands the panel; Toggle means expanded.
    /// </summary>
    public UIPlayAnimation chanllengObj;
    public UIPlayAnimation jackpotObj;
    public UIPlayAnimation welfareObj;
    public UIPlayAnimation societyObj;


    /// <summary>
    /// BattleMatchRef swaps battleLabel for battleMatch while MatchBattleIDList has entries.
    /// </summary>
    public GameObject battleBtn;
    public GameObject battleLabel;
    public GameObject battleMatch;

    #region quitDungeon
    /// <summary>
    /// BtnRefresh hides functionObj on BATTLEFIELD and COUNTRYWARFIELD scenes.
    /// </summary>
    public GameObject functionObj;
    public GameObject quitDungeon;
    public UILabel dungeonDes;
    /// <summary>
    /// Dungeon countdown started by RefreshDungeonTime; it hides itself when it expires.
    /// </summary>
    public UITimer time;
    /// <summary>
    /// RefExpTrialWave activates count and writes the current trial wave into wave.
    /// </summary>
    public GameObject count;
    public UILabel wave;
    #endregion
    /// <summary>
    /// In DUNGEONS, ARENA and SKYLADDER scenes BtnRefresh shows raidBtn instead of mapBtn; in other
    /// scenes it shows mapBtn and hides raidBtn.
    /// </summary>
    public GameObject mapBtn;
    public GameObject raidBtn;
    #region MINI MAP
    public GameObject largeMapBtn;
    /// <summary>
    /// Local position of mapCtrl captured in Awake. Every recentring offsets from this origin, not
    /// from the current position, so offsets never accumulate.
    /// </summary>
    protected Vector2 mapCtrlOriginPos;
    /// <summary>
    /// View size of mapFrame captured in Awake. Half of it is added when recentring so the player's
    /// sector lands at the frame centre.
    /// </summary>
    protected Vector3 mapFrameScale;

    public UIPanel mapFrame;
    /// <summary>
    /// Marker dictionaries keyed by object instance id. The mob, NPC and team dictionaries hold
    /// SmartActorMapPoint components, while flyPointDic holds the marker GameObjects themselves.
    /// </summary>
    protected FDictionary mobPointDic = new FDictionary();
    protected FDictionary npcPointDic = new FDictionary();
    protected FDictionary teamPointDic = new FDictionary();
    protected FDictionary flyPointDic = new FDictionary();
    /// <summary>
    /// Parent of mapTex2D and of every marker, so moving it scrolls the texture and all markers
    /// together.
    /// </summary>
    protected Transform mapCtrl;
    public UITexture mapTex2D;
    /// <summary>
    /// FixedUpdate rotates this arrow to follow the player's yaw.
    /// </summary>
    public Transform mainPlayerPoint;
    /// <summary>
    /// Templates cloned for each marker. Clones are parented to mapCtrl with unit scale and placed
    /// at sector × π.
    /// </summary>
    public GameObject mobPointInstance;
    public GameObject npcPointInstance;
    public GameObject teamPointInstance;
    public GameObject flyPointInstance;
    #endregion

    public UIButton girlBtn;
    public UIButton starGiftBtn;

    /// <summary>
    /// Result of the query in GetGetStarIsOpen, which sets starGiftBtn's visibility from it.
    /// </summary>
    public bool isOpen;
    public UIButton faceBookBtn;
    /// <summary>
    /// hasWilfare and hasTfRedTip feed NewWelfareRedTip. hasJackpot is only written, by
    /// SetNewJackpotRedPoint.
    /// </summary>
    protected bool hasWilfare;
    protected bool hasJackpot;
    private bool hasTfRedTip;

    #region   Unity MonoBehaviour
    /// <summary>
    /// Registers click handlers for whichever buttons are assigned and requests recharge data. It
    /// then sizes the map texture and captures the map geometry that InitMap and
    /// OnMainPlayerPositionChange use for centring.
    /// </summary>
    private void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;

        // tirdDes is registered without a null check, unlike the other buttons, so it must be
        // assigned.
        UIEventListener.Get(tirdDes).onClick = DesShow;
        if (null != mallBtn)
        {
            UIEventListener.Get(mallBtn.gameObject).onClick = ClickOpenMall;
        }
        if (null != battleBtn)
        {
            UIEventListener.Get(battleBtn.gameObject).onClick = OnClickBattleBtn;
        }
        if (null != sevenTargetBtn)
        {
            UIEventListener.Get(sevenTargetBtn.gameObject).onClick = OnClickSevenTarget;
        }
        if (null != greatValueBtn)
        {
            UIEventListener.Get(greatValueBtn.gameObject).onClick = OnClickGreatValue;
        }
        if (null != quitDungeon)
        {
            UIEventListener.Get(quitDungeon.gameObject).onClick = OnClickQuitDGBtn;
        }
        if (null != mailBtn)
        {
            UIEventListener.Get(mailBtn.gameObject).onClick = OnClickOpenMailWnd;
        }
        if (null != dailyBtn)
        {
            UIEventListener.Get(dailyBtn.gameObject).onClick = OnClickOpenDailyWnd;
        }
        if (null != commondRewardBtn)
        {
            UIEventListener.Get(commondRewardBtn.gameObject).onClick = OnClickOpenCommondRewardWnd;
        }
        if (null != largeMapBtn)
        {
            UIEventListener.Get(largeMapBtn.gameObject).onClick = OnClickOpenLargeMap;
        }
        if (null != treasuresActiveBtn)
        {
            UIEventListener.Get(treasuresActiveBtn.gameObject).onClick = OnClickOpenTrialWnd;
        }
        if (null != friendBtn)
        {
            UIEventListener.Get(friendBtn.gameObject).onClick = OnClickSocialityBtn;
        }
        if (null != rankButton)
        {
            UIEventListener.Get(rankButton.gameObject).onClick = OnClickRankBtn;
        }
        if (null != randChestBtn)
        {
            UIEventListener.Get(randChestBtn.gameObject).onClick = OnClickOpenRandChest;
        }
        if (null != ButtonAnim)
        {
            UIEventListener.Get(ButtonAnim.gameObject).onClick = OnClickButtonAnim;
        }

        if (null != blankSpaceBtn)
        {
            // onPress fires on both press and release. OnClickCloseEntrance acts only when the
            // flag is true.
            UIEventListener.Get(blankSpaceBtn.gameObject).onPress = OnClickCloseEntrance;
        }
        if (null != chanllengBtn)
        {
            UIEventListener.Get(chanllengBtn.gameObject).onClick = OnClickChanllengObj;
        }
        if (null != welfareBtn)
        {
            UIEventListener.Get(welfareBtn.gameObject).onClick = OnClickWelfareObj;
        }
        if (null != societyBtn)
        {
            UIEventListener.Get(societyBtn.gameObject).onClick = OnClickSocietyObj;
        }
        if (null != exploreBtn)
        {
            UIEventListener.Get(exploreBtn.gameObject).onClick = OnClickOpenAdventureWnd;
        }
        if (null != heroExpeditionBtn)
        {
            UIEventListener.Get(heroExpeditionBtn.gameObject).onClick = OnClickHeroExpedBtn;
        }
        if (null != countryFight)
        {
            UIEventListener.Get(countryFight.gameObject).onClick = OnClickCountryBtn;
        }
        if (null != dailyEventHelperBtn)
        {
            // dailyEventHelperBtn and growBookButton share one handler, which opens the GROWBOOK
            // window.
            UIEventListener.Get(dailyEventHelperBtn.gameObject).onClick = OnClickGrowbookWnd;
        }
        if (null != TFBoxButton)
        {
            UIEventListener.Get(TFBoxButton.gameObject).onClick = OnClickTFBoxWnd;
        }
        if (null != growBookButton)
        {
            UIEventListener.Get(growBookButton.gameObject).onClick = OnClickGrowbookWnd;
        }
        if (null != beginGameButton)
        {
            UIEventListener.Get(beginGameButton.gameObject).onClick = OnClickBeginGameButton;
        }
        if (null != activeMinderBtn)
        {
            UIEventListener.Get(activeMinderBtn.gameObject).onClick = OnClickActiveMinder;
        }
        if (null != starGiftBtn)
        {
            UIEventListener.Get(starGiftBtn.gameObject).onClick = OnClickStarGiftBtn;
        }
        if(null != faceBookBtn)
        {
            UIEventListener.Get(faceBookBtn.gameObject).onClick = OnClickFaceBookBtn;
        }
        // Recharge data is requested when the window is created. The recharge labels and red point
        // update when the rechargeRewardMng events attached in HandEvent fire.
        GameCenter.rechargeRewardMng.C2S_RequestRecharge();
        GameCenter.rechargeRewardMng.C2S_AskGetRewardInfo();
        // The texture is scaled by π/2 per texel. Example: a 128×64 texture gives about
        // 201.1×100.5. With no texture the scale stays zero.
        mapTex2D.mainTexture = GameCenter.cameraMng.curLogicMapTex2D;
        Vector3 _scale = Vector3.zero;
        if (null != mapTex2D.mainTexture)
        {
            _scale = new Vector3(mapTex2D.mainTexture.width * Mathf.PI / 2, mapTex2D.mainTexture.height * Mathf.PI / 2, 1);
        }
        mapTex2D.transform.localScale = _scale;
        // Offsets the texture by half its scaled size, for example (100.5, 50.3) for the texture
        // above, relative to mapCtrl.
        mapTex2D.transform.localPosition = new Vector3(_scale.x / 2, _scale.y / 2, 0);
        // mapCtrl is the texture's parent. Its starting position and the frame's view size are the
        // fixed references for every later recentring.
        mapCtrl = mapTex2D.transform.parent;
        mapCtrlOriginPos = mapCtrl.localPosition;
        mapFrameScale = mapFrame.GetViewSize();

        // Scene config and player are captured once here. HandEvent can re-fetch the player later,
        // but not the scene config.
        senceref = ConfigMng.Instance.GetSceneRef(GameCenter.curGameStage.SceneID);
        mainPlayer = GameCenter.curMainPlayer;
    }

    /// <summary>
    /// Starts both slide-out panels in the Forward (collapsed) state, which the toggle handlers
    /// read as closed.
    /// </summary>
    void Start()
    {
        if (null != welfareObj)
        {
            welfareObj.playDirection = AnimationOrTween.Direction.Forward;
        }
        if (null != societyObj)
        {
            societyObj.playDirection = AnimationOrTween.Direction.Forward;
        }
    }

    /// <summary>
    /// Rotates the player arrow on fixed steps that fall in frames whose count is a multiple of 5.
    /// Several fixed steps can share one such frame, and some frames run none. The z angle is 180
    /// minus the player's yaw: yaw 90 gives 90, and yaw 30 gives 150.
    /// </summary>
    private void FixedUpdate()
    {
        // localPos is the only guard here, so mainPlayerPoint and mainPlayer must be set whenever
        // localPos is.
        if (null != localPos)
        {
            if (Time.frameCount % 5 == 0)
            {
                mainPlayerPoint.localEulerAngles = new Vector3(0, 0, 180 - mainPlayer.transform.localEulerAngles.y);
            }
        }
    }

    /// <summary>
    /// Pulls full state on every open: scene name, star query, buttons, dungeon timer, match state,
    /// Tird value and function gates. It then sets the position label, target head, tips, TF box,
    /// delayed map markers and the dart, king war, open-service and treasure countdowns.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        if(null != localPlace && null != senceref)
        {
            localPlace.text = "[b]" + senceref.name;
        }
        GetStarIsOpen();
        FaceBookIsShow();
        ActiveMinderRef();
        BtnRefresh();
        RefreshDungeonTime();
        BattleMatchRef();
        RefreshTirdValue();
        SetSysOpenFun();

        // The first position comes from the world x and z cast to int, which truncates toward zero
        // (12.7 → 12, -3.6 → -3). Later updates use the sector c and r passed to
        // OnMainPlayerPositionChange.
        int _c = (int)mainPlayer.transform.position.x;
        int _r = (int)mainPlayer.transform.position.z;
        RefreshPos(_c, _r);

        // A selected target reopens the monster head panel except in ARENA and SKYLADDER scenes,
        // the same rule MonHeadRefresh applies.
        if (null != mainPlayer.CurTarget && GameCenter.curGameStage.SceneType != SceneType.ARENA && GameCenter.curGameStage.SceneType != SceneType.SKYLADDER)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.MONSTERHEAD);
        }

        OnlineTime();

        // Asks heroExpeditionMng for task data with argument 2. SetHeroExpedState is attached to
        // OnGetDoingTaskEvent and updates the expedition widgets when that event is raised.
        GameCenter.heroExpeditionMng.C2S_AskHeroTask(2);
        // Runs after BtnRefresh, so on BATTLEFIELD and COUNTRYWARFIELD scenes tirdDes ends up
        // following the scene's fatigueEnable flag instead of staying hidden.
        WetherShowTirdUI();
        RefreshTip();
        StartPlayAnimation(null);
        TFBoxCountTime();
        // Markers are built 0.3 s later through a name-based Invoke. InitMap reads
        // mainPlayer.curSector, so the player must still be set by then.
        Invoke("InitMap", 0.3f);
        SetTweenSize();
        if (null != localPlace && null != senceref)
        {
            localPlace.text = "[b]" + senceref.name;
        }
        DartTime();
        KingSquareTime();
        BeginGameTime();
        TreasureTime();
    }

    /// <summary>
    /// Sets the tween's target y to twice the map texture's height, for example 512 for a 256-pixel
    /// texture. maptexture must have a texture whenever tweenAnim is assigned.
    /// </summary>
    private void SetTweenSize()
    {
        if (null != tweenAnim)
        {
            tweenAnim.GetComponent<TweenPosition>().to.y = maptexture.mainTexture.height * 2;
        }
    }

    /// <summary>
    /// Recomputes every indicator on open. The boolean results of JugeSetChatTip and
    /// SetCommondRewardWilfareTip are discarded here, and SetSocietyTip already runs
    /// JugeSetMailBoxTip.
    /// </summary>
    protected void RefreshTip()
    {
        SetAdvertureRedPoint();
        SetSocietyTip();
        JugeSetMailBoxTip();
        JugeSetChatTip();
        SetWelfareTip();
        SetCommondRewardWilfareTip();
        SetRedPoint();
        SetNewJackpotRedPoint();
        RefOpenServicePoint();
        RefSevenTargetPoint();
    }

    /// <summary>
    /// Releases the monster head panel that OnOpen or ChangeTarget may have opened.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.uIMng.ReleaseGUI(GUIType.MONSTERHEAD);
    }

    /// <summary>
    /// Attaches every player and manager handler on bind and removes the same set on unbind, so an
    /// open/close pair leaves no handler attached. A handler added here without a matching removal
    /// would keep firing after the window closes. Unbinding dereferences mainPlayer, so it must
    /// follow a bind.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // A previous unbind may have cleared mainPlayer, so it is fetched again before
            // handlers are attached to it.
            if (null == mainPlayer)
                mainPlayer = GameCenter.curMainPlayer;
            mainPlayer.OnTargetChange += ChangeTarget;
            mainPlayer.onSectorChanged += this.OnMainPlayerPositionChange;
            GameCenter.mailBoxMng.ContainerMailIsnotRewardEvent += SetMailBoxTip;

            // Scene list updates add markers for new mobs, NPCs and teammates. OnAddTeamMate also
            // runs on team roster changes, where it prunes markers of players who left.
            SceneMng.OnMobInfoListUpdate += this.OnAddMonster;
            SceneMng.OnNPCInfoListUpdate += this.OnAddNpcs;
            SceneMng.OnOPCInfoListUpdate += this.OnAddTeamMate;
            GameCenter.teamMng.onTeammateUpdateEvent += this.OnAddTeamMate;

            SceneMng.OnDelInterObj += OnDeleteObj;
            GameCenter.changeLineMng.OnLineInfoUpdate += RefCurLocalLine;
            GameCenter.dungeonMng.OnClearMatchInfoEvent += BattleMatchRef;
            GameCenter.dungeonMng.OnSuccMatchBattleUpdate += BattleMatchRef;
            GameCenter.dungeonMng.OnCancleBattleMatchUpdate += BattleMatchRef;
            GameCenter.dungeonMng.OnBattleSureInfoUpdate += BattleMatchRef;
            GameCenter.dungeonMng.OnDungeonTimeUpdate += RefreshDungeonTime;
            GameCenter.dungeonMng.OnExpTrialWaveUpdate += RefExpTrialWave;

            GameCenter.commonRewardMng.CommonRewardIsCanGetEvent += SetCommondRewardTip;
            GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent += SetCommondRewardTip;
            GameCenter.commonRewardMng.GetOnlineDataEvent += OnlineTime;
            GameCenter.campMng.OnGetTimerEvent += SetCountryWarTime;

            GameCenter.rechargeRewardMng.OnFirstChargeEvent += RefreshRechargeLab;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += RefreshRechargeLab;
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent += RefreshRechargeLab;
            GameCenter.rechargeRewardMng.OnFirstChargeEvent += RefRechargeRedPoint;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent += RefRechargeRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent += RefRechargeRedPoint;

            GameCenter.mainPlayerMng.UpdateRedPointFun += SetNewJackpotRedPoint;
            GameCenter.chatMng.ChatNumChangeEvent += SetChatTip;
            GameCenter.inventoryMng.OnBackpackUpdate += SetJackpotTip;

            GameCenter.mainPlayerMng.UpdateOpenFun += SysOpenFunction;

            GameCenter.newbieGuideMng.OpenLittleMap += OpenNewbieGuide;
            GameCenter.treasureBookMng.GetCheckSucEvent += SetRedPoint;
            GameCenter.treasureBookMng.GetActiveServerDataEvent += SetRedPoint;

            GameCenter.mainPlayerMng.UpdateRedPointFun += SetAdvertureRedPoint;

            // The method group resolves to the three-argument RefreshTirdValue overload, which
            // filters by attribute tag.
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshTirdValue;
            // Task updates and new tasks both call StartPlayAnimation with the task info.
            GameCenter.taskMng.updateSingleTask += StartPlayAnimation;
            GameCenter.taskMng.AddNewTask += StartPlayAnimation;

            GameCenter.inventoryMng.GetTFBoxInfoEvent += TFBoxCountTime;
            GameCenter.inventoryMng.GetTFBoxSucces += TFBoxCountTime;
            GameCenter.sevenTargetMng.OnTargetRedPointEvent += RefSevenTargetPoint;

            GameCenter.openServiceMng.OnOpenServiceRedPointUpdate += RefOpenServicePoint;
            GameCenter.openServiceMng.OnOpenServiceWholeTimerEvent += BeginGameTime;
            GameCenter.gmActivityMng.OnTreasureActivityTimeEvent += TreasureTime;
            GameCenter.heroExpeditionMng.OnGetDoingTaskEvent += SetHeroExpedState;
            GameCenter.starReputationMng.OnGetStarData += GetStarIsOpen;
            GameCenter.littleMapMng.OnFacebookUpdate += FaceBookIsShow;
        }
        else
        {
            // Removal mirrors the bind order. mainPlayer is still the instance the handlers were
            // added to at this point.
            mainPlayer.OnTargetChange -= ChangeTarget;
            mainPlayer.onSectorChanged -= this.OnMainPlayerPositionChange;
            // Cleared after unsubscribing, so the next bind picks up whichever player is current
            // then.
            mainPlayer = null;
            GameCenter.mailBoxMng.ContainerMailIsnotRewardEvent -= SetMailBoxTip;

            SceneMng.OnMobInfoListUpdate -= this.OnAddMonster;
            SceneMng.OnNPCInfoListUpdate -= this.OnAddNpcs;
            SceneMng.OnOPCInfoListUpdate -= this.OnAddTeamMate;
            GameCenter.teamMng.onTeammateUpdateEvent -= this.OnAddTeamMate;

            SceneMng.OnDelInterObj -= OnDeleteObj;
            GameCenter.changeLineMng.OnLineInfoUpdate -= RefCurLocalLine;

            GameCenter.dungeonMng.OnClearMatchInfoEvent -= BattleMatchRef;
            GameCenter.dungeonMng.OnSuccMatchBattleUpdate -= BattleMatchRef;
            GameCenter.dungeonMng.OnCancleBattleMatchUpdate -= BattleMatchRef;
            GameCenter.dungeonMng.OnBattleSureInfoUpdate -= BattleMatchRef;
            GameCenter.dungeonMng.OnDungeonTimeUpdate -= RefreshDungeonTime;
            GameCenter.dungeonMng.OnExpTrialWaveUpdate -= RefExpTrialWave;

            GameCenter.commonRewardMng.CommonRewardIsCanGetEvent -= SetCommondRewardTip;
            GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent -= SetCommondRewardTip;
            GameCenter.commonRewardMng.GetOnlineDataEvent -= OnlineTime;
            GameCenter.campMng.OnGetTimerEvent -= SetCountryWarTime;

            GameCenter.chatMng.ChatNumChangeEvent -= SetChatTip;
            GameCenter.inventoryMng.OnBackpackUpdate -= SetJackpotTip;

            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= RefreshRechargeLab;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= RefreshRechargeLab;
            GameCenter.rechargeRewardMng.OnRechargeRewardEvent -= RefreshRechargeLab;
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= RefRechargeRedPoint;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefRechargeRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= RefRechargeRedPoint;

            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetNewJackpotRedPoint;
            GameCenter.mainPlayerMng.UpdateOpenFun -= SysOpenFunction;

            GameCenter.newbieGuideMng.OpenLittleMap -= OpenNewbieGuide;
            GameCenter.treasureBookMng.GetCheckSucEvent -= SetRedPoint;
            GameCenter.treasureBookMng.GetActiveServerDataEvent -= SetRedPoint;

            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetAdvertureRedPoint;

            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshTirdValue;
            GameCenter.taskMng.updateSingleTask -= StartPlayAnimation;
            GameCenter.taskMng.AddNewTask -= StartPlayAnimation;

            GameCenter.inventoryMng.GetTFBoxInfoEvent -= TFBoxCountTime;
            GameCenter.inventoryMng.GetTFBoxSucces -= TFBoxCountTime;
            GameCenter.sevenTargetMng.OnTargetRedPointEvent -= RefSevenTargetPoint;

            GameCenter.openServiceMng.OnOpenServiceRedPointUpdate -= RefOpenServicePoint;
            GameCenter.openServiceMng.OnOpenServiceWholeTimerEvent -= BeginGameTime;
            GameCenter.gmActivityMng.OnTreasureActivityTimeEvent -= TreasureTime;
            GameCenter.heroExpeditionMng.OnGetDoingTaskEvent -= SetHeroExpedState;
            GameCenter.starReputationMng.OnGetStarData -= GetStarIsOpen;
            GameCenter.littleMapMng.OnFacebookUpdate -= FaceBookIsShow;
        }
    }

    /// <summary>
    /// Always releases the head panel first, then rebuilds it only for Player, MOB and NPC targets.
    /// Other target types and a null target leave it closed.
    /// </summary>
    private void ChangeTarget()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.MONSTERHEAD);
        if (null != mainPlayer.CurTarget)
        {
            switch (mainPlayer.CurTarget.typeID)
            {
                case ObjectType.Unknown:
                    break;
                case ObjectType.Player:
                    MonHeadRefresh();
                    break;
                case ObjectType.MOB:
                    MonHeadRefresh();
                    break;
                case ObjectType.NPC:
                    MonHeadRefresh();
                    break;
                case ObjectType.DropItem:
                    break;
                case ObjectType.Pet:
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Generates the head panel only when a target exists and the scene is neither ARENA nor
    /// SKYLADDER.
    /// </summary>
    public void MonHeadRefresh()
    {
        if (null != mainPlayer.CurTarget && GameCenter.curGameStage.SceneType != SceneType.ARENA && GameCenter.curGameStage.SceneType != SceneType.SKYLADDER)
        {
            GameCenter.uIMng.GenGUI(GUIType.MONSTERHEAD, true);
        }
    }
    #endregion

    #region Event Handler Function
    /// <summary>
    /// When animObj is in Toggle it is moved back to Forward; any other direction is left
    /// unchanged.
    /// </summary>
    public void OpenNewbieGuide()
    {
        if (null != animObj)
        {
            if (animObj.playDirection == AnimationOrTween.Direction.Toggle)
            {
                animObj.playDirection = AnimationOrTween.Direction.Forward;
            }
        }
    }

    /// <summary>
    /// Defers the toggle by 0.1 s through Invoke by method name, so renaming OnClickButtonAnimDelay
    /// would break the call without a compile error.
    /// </summary>
    void OnClickButtonAnim(GameObject _obj)
    {
        Invoke("OnClickButtonAnimDelay", 0.1f);
    }

    /// <summary>
    /// Toggles the button's collider and the background rotation tween. Either component may be
    /// missing, and each is skipped when absent.
    /// </summary>
    void OnClickButtonAnimDelay()
    {
        UIButton button = ButtonAnim.GetComponent<UIButton>();
        TweenRotation _tw = ButtonAnimBackgroud.GetComponent<TweenRotation>();
        if (null != button)
        {
            button.ToggleCollideBox();
        }

        if (null != _tw)
        {
            _tw.Toggle();
        }
        // Reapplies SetSysOpenFun so the button open states match the player's unlocked functions
        // after the toggle.
        SetSysOpenFun();
    }

    /// <summary>
    /// Collapses both panels. playDirection is set to Forward before the reverse animation plays,
    /// so the toggle handlers read the panels as closed; the blank catcher is hidden.
    /// </summary>
    void CloseEntrance()
    {
        if (null != welfareObj)
        {
            welfareObj.playDirection = AnimationOrTween.Direction.Forward;
            welfareObj.PlayReverse();
        }
        if(null != societyObj)
        {
            societyObj.playDirection = AnimationOrTween.Direction.Forward;
            societyObj.PlayReverse();
        }
        if(null!=blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }
    /// <summary>
    /// Acts only on press-down (_bool true), so the release does not run CloseEntrance a second
    /// time.
    /// </summary>
    void OnClickCloseEntrance(GameObject _obj,bool _bool)
    {
        if(_bool)
        {
            CloseEntrance();
        }
    }

    void OnClickChanllengObj(GameObject _go)
    {
    }

    void OnClickJackpotObj(GameObject _go)
    {
    }

    /// <summary>
    /// Toggles the welfare panel using playDirection as state. If it is Forward, the panel expands
    /// and is marked Toggle; otherwise it collapses and is marked Forward. blankSpaceBtn follows
    /// the welfare panel's new state.
    /// </summary>
    void OnClickWelfareObj(GameObject _go)
    {
        if (null != welfareObj)
        {
            if (welfareObj.playDirection == AnimationOrTween.Direction.Forward)
            {
                welfareObj.playDirection = AnimationOrTween.Direction.Toggle;
                welfareObj.PlayForward();
                if(null != blankSpaceBtn)
                {
                    blankSpaceBtn.SetActive(true);
                }
            }
            else
            {
                welfareObj.playDirection = AnimationOrTween.Direction.Forward;
                welfareObj.PlayReverse();
                if (null != blankSpaceBtn)
                {
                    blankSpaceBtn.SetActive(false);
                }
            }
        }
        // The society panel always collapses, so at most one panel is expanded after this click.
        if (null != societyObj)
        {
            societyObj.playDirection = AnimationOrTween.Direction.Forward;
            societyObj.PlayReverse();
        }

        SetSysOpenFun();
    }

    /// <summary>
    /// Mirror of OnClickWelfareObj with the roles swapped: welfare always collapses and society
    /// toggles, with blankSpaceBtn following the society panel.
    /// </summary>
    void OnClickSocietyObj(GameObject _go)
    {
        if (null != welfareObj)
        {
            welfareObj.playDirection = AnimationOrTween.Direction.Forward;
            welfareObj.PlayReverse();
        }
        if (null != societyObj)
        {
            if (societyObj.playDirection == AnimationOrTween.Direction.Forward)
            {
                societyObj.playDirection = AnimationOrTween.Direction.Toggle;
                societyObj.PlayForward();
                if (null != blankSpaceBtn)
                {
                    blankSpaceBtn.SetActive(true);
                }
            }
            else
            {
                societyObj.playDirection = AnimationOrTween.Direction.Forward;
                societyObj.PlayReverse();
                if (null != blankSpaceBtn)
                {
                    blankSpaceBtn.SetActive(false);
                }
            }
        }

        SetSysOpenFun();
    }

    /// <summary>
    /// Opens the mall and collapses both panels.
    /// </summary>
    private void ClickOpenMall(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MALL);
        CloseEntrance();
    }

    //显示战场卡
    private void OnClickBattleBtn(GameObject obj)
    {
        // Opens the battlefield window and collapses both panels.
        GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD);
        CloseEntrance();
    }

    /// <summary>
    /// Uses the same recharge state as RefreshRechargeLab. No recharge yet, or ChargeFirstID 1,
    /// opens CHARGEREWARD in FRIST mode. ChargeFirstID 2 opens CHARGEREWARD for FirstRewardState 1
    /// and WEEKRECHARGE in WEEK mode for state 2. Example: ChargeTimes 3, ID 2, state 2 opens
    /// WEEKRECHARGE. Other combinations open nothing.
    /// </summary>
    private void OnClickGreatValue(GameObject obj)
    {
        CloseEntrance();
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1)
        {
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.FRIST;
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 1)
        {
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.FRIST;
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2)
        {
            if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.FRIST;
                GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
            }
            else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
            {
                GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.WEEK;
                GameCenter.uIMng.SwitchToUI(GUIType.WEEKRECHARGE);
            }
        }
    }

    private void OnClickSevenTarget(GameObject obj)
    {
        // Collapses the panels before switching to the seven-target window.
        CloseEntrance();
        GameCenter.uIMng.SwitchToUI(GUIType.SEVENTARGET);
    }

    //开启宝物活动界面
    void OnClickOpenTrialWnd(GameObject _obj)
    {
        // Items inside the welfare panel collapse only that panel and hide the blank catcher,
        // leaving the society panel as it was.
        GameCenter.uIMng.SwitchToUI(GUIType.TREASURESACTIVE);
        if (null != welfareObj)
        {
            welfareObj.playDirection = AnimationOrTween.Direction.Forward;
            welfareObj.PlayReverse();
        }
        if(null!=blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the open type to RANDCHEST, then opens the window and collapses the welfare panel.
    /// </summary>
    void OnClickOpenRandChest(GameObject _obj)
    {
        GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
        GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
        if (null != welfareObj)
        {
            welfareObj.playDirection = AnimationOrTween.Direction.Forward;
            welfareObj.PlayReverse();
        }
        if (null != blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Items inside the society panel (mail, friends, ranking) collapse only the society panel.
    /// </summary>
    void OnClickOpenMailWnd(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MAILBOX);
        if (null != societyObj)
        {
            societyObj.playDirection = AnimationOrTween.Direction.Forward;
            societyObj.PlayReverse();
        }
        if (null != blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }

    void OnClickOpenDailyWnd(GameObject obj)
    {
        // Opens the daily activity window and collapses both panels.
        GameCenter.uIMng.SwitchToUI(GUIType.DailyActivity);
        CloseEntrance();
    }

    /// <summary>
    /// Does nothing on BATTLEFIELD or COUNTRYWARFIELD scenes.
    /// </summary>
    void OnClickOpenLargeMap(GameObject _obj)
    {
        if (GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD || GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD)
        {
            return;
        }

        // The initial true is overwritten at once. The large map opens only while
        // dartMng.IsDuringDart() is false.
        bool _more = true;
        _more = !GameCenter.dartMng.IsDuringDart();

        if (_more)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.LARGEMAP);
            CloseEntrance();
        }
    }

    void OnClickOpenCommondRewardWnd(GameObject obj)
    {
        // Selects SevenDaysReward as the reward tab before opening SEVENDAYSREWARD.
        GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.SevenDaysReward;
        GameCenter.uIMng.SwitchToUI(GUIType.SEVENDAYSREWARD);
        if (null != welfareObj)
        {
            welfareObj.playDirection = AnimationOrTween.Direction.Forward;
            welfareObj.PlayReverse();
        }
        if (null != blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }

    public void OnClickOpenAdventureWnd(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE);
        CloseEntrance();
    }

    // 打开社交
    void OnClickSocialityBtn(GameObject obj)
    {

        // Opens the friend window, then collapses the society panel.
        GameCenter.uIMng.SwitchToUI(GUIType.FRIEND);
        if (null != societyObj)
        {
            societyObj.playDirection = AnimationOrTween.Direction.Forward;
            societyObj.PlayReverse();
        }
        if (null != blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }

    void OnClickRankBtn(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.RANKING);
        if (null != societyObj)
        {
            societyObj.playDirection = AnimationOrTween.Direction.Forward;
            societyObj.PlayReverse();
        }
        if (null != blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }

    void OnClickHeroExpedBtn(GameObject _obj)
    {
        CloseEntrance();
        // With no task in progress it opens the expedition window's default page; otherwise it
        // opens directly on the HEROEXPEDITIONDOINGTASK sub-page.
        if (GameCenter.heroExpeditionMng.HeroDoingTaskDic.Count == 0)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(GUIType.HEROEXPEDITION, SubGUIType.HEROEXPEDITIONDOINGTASK);
        }
    }
    private void OnClickCountryBtn(GameObject _obj)
    {
        CloseEntrance();
        // Collapses the panels before opening COUNTRYFIGHTWND.
        GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND);
    }
    void OnClickDailyHelper(GameObject _obj)
    {
        CloseEntrance();
        GameCenter.uIMng.SwitchToUI(GUIType.DAILYEVENTHELP);
    }

    /// <summary>
    /// 点击小地图TFBox按钮
    /// </summary>
    /// <param name="_obj"></param>
    private void OnClickTFBoxWnd(GameObject _obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.TFBOX);
        if (null != welfareObj)
        {
            welfareObj.playDirection = AnimationOrTween.Direction.Forward;
            welfareObj.PlayReverse();
        }
        if (null != blankSpaceBtn)
        {
            blankSpaceBtn.SetActive(false);
        }
    }

    private void OnClickGrowbookWnd(GameObject _obj)
    {
        CloseEntrance();
        GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK);
    }

    private void OnClickBeginGameButton(GameObject _obj)
    {
        CloseEntrance();
        GameCenter.uIMng.SwitchToUI(GUIType.OPENSERVICEACT);
    }

    void OnClickQuitDGBtn(GameObject obj)
    {
        // Reads the scene from MainPlayerInfo rather than curGameStage. Only DUNGEONS and ARENA
        // show the confirmation, so in other scenes, such as SKYLADDER where BtnRefresh hides the
        // button, a click does nothing.
        SceneRef _sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (_sceneRef.sort == SceneType.DUNGEONS || _sceneRef.sort == SceneType.ARENA)
        {
            // The first callback runs on confirm. It records a failed settlement and sets
            // NeedStongWnd before sending the quit request. The second callback does nothing.
            GameCenter.messageMng.AddClientMsg(44, (o) =>
            {
                if (null != GameCenter.settlementMng)
                {
                    GameCenter.settlementMng.DGResult = SettlementResult.Fail;
                    GameCenter.settlementMng.NeedStongWnd = true;
                }
                GameCenter.dungeonMng.C2S_RequestQuitDG();
            }, (o) =>
            {
            });
        }
    }

    /// <summary>
    /// Collapses the panels, then acts on the current festival entry.
    /// </summary>
    void OnClickActiveMinder(GameObject obj)
    {
        CloseEntrance();
        // Returns before indexing when ActiveDic is empty.
        if (GameCenter.kingSquareMng.ActiveDic.Count == 0)
        {
            return;
        }
        // ActiveID is 1-based: ActiveID 1 reads ActivereMinderInfo[0]. Road entries trace to the
        // entry's NPC, and OpenWnd entries open a UI through sevenTargetMng.ActionToUI. Both show
        // client message 479 with OpenLev when IsLevSatisfy is false, and other types do nothing.
        switch (GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].Type)
        {
            case ActiveMinderType.Road:
                if (GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].IsLevSatisfy)
                {
                    GameCenter.curMainPlayer.GoTraceNPC(GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].NpcId);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(479, new string[] { GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].OpenLev.ToString() }); 
                }
                break;
            case ActiveMinderType.OpenWnd:
                if (GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].IsLevSatisfy)
                {
                    GameCenter.sevenTargetMng.ActionToUI((FunctionType)GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].SysIdOne, GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].SysIdTwo);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(479, new string[] { GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].OpenLev.ToString() }); 
                }
                break;
        }

    }

    private void OnClickGirlBtn(GameObject _go)
    {
        LanreroSdkManager.Instance.OpenUrlBYSDK(1);

    }

    private void OnClickStarGiftBtn(GameObject _go)
    {
        // Opens STARREPUTATIONWND and collapses both panels.
        GameCenter.uIMng.SwitchToUI(GUIType.STARREPUTATIONWND);
        CloseEntrance();
    }

    #endregion

    #region Function
    // 首充相关
    private void RefreshRechargeLab()
    {
        // Decision table. No recharge yet → firstLab. ChargeFirstID 1 → firstLab for
        // FirstRewardState 1, againLab for state 2. ChargeFirstID 2 → againLab for state 1, and
        // for state 2 one of weekLab, monthLab or greatValueLab chosen by WeekSort and MonthSort.
        // Unmatched IDs or states leave every label as it was.
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1)
        {
            if (null != firstLab)
            {
                firstLab.SetActive(true);
            }
            if (null != againLab)
            {
                againLab.SetActive(false);
            }
            if (null != weekLab)
            {
                weekLab.SetActive(false);
            }
            if (null != monthLab)
            {
                monthLab.SetActive(false);
            }
            if (null != greatValueLab)
            {
                greatValueLab.SetActive(false);
            }
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 1)
        {
            if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                if (null != firstLab)
                {
                    firstLab.SetActive(true);
                }
                if (null != againLab)
                {
                    againLab.SetActive(false);
                }
                if (null != weekLab)
                {
                    weekLab.SetActive(false);
                }
                if (null != monthLab)
                {
                    monthLab.SetActive(false);
                }
                if (null != greatValueLab)
                {
                    greatValueLab.SetActive(false);
                }
            }
            else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
            {
                if (null != firstLab)
                {
                    firstLab.SetActive(false);
                }
                if (null != againLab)
                {
                    againLab.SetActive(true);
                }
                if (null != weekLab)
                {
                    weekLab.SetActive(false);
                }
                if (null != monthLab)
                {
                    monthLab.SetActive(false);
                }
                if (null != greatValueLab)
                {
                    greatValueLab.SetActive(false);
                }
            }
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2)
        {
            if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                if (null != firstLab)
                {
                    firstLab.SetActive(false);
                }
                if (null != againLab)
                {
                    againLab.SetActive(true);
                }
                if (null != weekLab)
                {
                    weekLab.SetActive(false);
                }
                if (null != monthLab)
                {
                    monthLab.SetActive(false);
                }
                if (null != greatValueLab)
                {
                    greatValueLab.SetActive(false);
                }
            }
            else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
            {
                if (null != firstLab)
                {
                    firstLab.SetActive(false);
                }
                if (null != againLab)
                {
                    againLab.SetActive(false);
                }
                // WeekSort 0 shows weekLab whatever MonthSort is. WeekSort non-zero with MonthSort
                // 0 shows monthLab, and both non-zero shows greatValueLab. Example: WeekSort 2,
                // MonthSort 0 → monthLab.
                if (GameCenter.rechargeRewardMng.WeekSort == 0 && GameCenter.rechargeRewardMng.MonthSort == 0)
                {
                    if (null != weekLab)
                    {
                        weekLab.SetActive(true);
                    }
                    if (null != monthLab)
                    {
                        monthLab.SetActive(false);
                    }
                    if (null != greatValueLab)
                    {
                        greatValueLab.SetActive(false);
                    }
                }
                else if (GameCenter.rechargeRewardMng.WeekSort == 0 && GameCenter.rechargeRewardMng.MonthSort != 0)
                {
                    if (null != weekLab)
                    {
                        weekLab.SetActive(true);
                    }
                    if (null != monthLab)
                    {
                        monthLab.SetActive(false);
                    }
                    if (null != greatValueLab)
                    {
                        greatValueLab.SetActive(false);
                    }
                }
                else if (GameCenter.rechargeRewardMng.WeekSort != 0 && GameCenter.rechargeRewardMng.MonthSort == 0)
                {
                    if (null != weekLab)
                    {
                        weekLab.SetActive(false);
                    }
                    if (null != monthLab)
                    {
                        monthLab.SetActive(true);
                    }
                    if (null != greatValueLab)
                    {
                        greatValueLab.SetActive(false);
                    }
                }
                else if (GameCenter.rechargeRewardMng.WeekSort != 0 && GameCenter.rechargeRewardMng.MonthSort != 0)
                {
                    if (null != weekLab)
                    {
                        weekLab.SetActive(false);
                    }
                    if (null != monthLab)
                    {
                        monthLab.SetActive(false);
                    }
                    if (null != greatValueLab)
                    {
                        greatValueLab.SetActive(true);
                    }
                }
                
            }
        }
    }

    // 充值红点提示
    private void RefRechargeRedPoint()
    {
        // The red point is on when FirstRewardState is 1 or any of the twelve red-point
        // collections is non-empty, and off otherwise.
        if (GameCenter.rechargeRewardMng.FirstRewardState == 1 ||
               GameCenter.rechargeRewardMng.WeekRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.MonthRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.LoginRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.GrowRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.ContinueRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.DayRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.RepeatRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.SingleRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.DayChargeRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.DaySpendRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.AllChargeRedPoint.Count != 0||
               GameCenter.rechargeRewardMng.AllSpendRedPoint.Count != 0)
        {
            if (null != rechargeRedPoint)
            {
                rechargeRedPoint.SetActive(true);
            }
        }
        else
        {
            if (null != rechargeRedPoint)
            {
                rechargeRedPoint.SetActive(false);
            }
        }
    }

    //当线路发生改变的时更新显示的当前线路
    public void RefCurLocalLine()
    {
        //更改当前线路
        if (null != localLine)
        {
            // Writes the line number reported by changeLineMng with the bold prefix.
            // OnLineInfoUpdate calls this whenever the line changes.
            localLine.text = "[b]" + GameCenter.changeLineMng.GotCurMainPlayerLocalLine().ToString(); ;
        }
    }

    protected void BattleMatchRef()
    {
        // A non-empty MatchBattleIDList swaps battleLabel for the battleMatch indicator, and an
        // empty list swaps back. All four match events share this handler.
        if (GameCenter.dungeonMng.MatchBattleIDList.Count != 0)
        {
            if(null != battleLabel)
            {
                battleLabel.SetActive(false);
            }
            if(null != battleMatch)
            {
                battleMatch.SetActive(true);
            }
        }
        else
        {
            if (null != battleLabel)
            {
                battleLabel.SetActive(true);
            }
            if (null != battleMatch)
            {
                battleMatch.SetActive(false);
            }
        }
    }

    private void BtnRefresh()
    {
        // Uses the scene from MainPlayerInfo. DUNGEONS, ARENA and SKYLADDER show raidBtn with the
        // scene description; BATTLEFIELD and COUNTRYWARFIELD hide functionObj and tirdDes; other
        // scenes show mapBtn and clear the description. A null config changes nothing.
        SceneRef _scenref = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (null != _scenref)
        {
            if (_scenref.sort == SceneType.DUNGEONS || _scenref.sort == SceneType.ARENA || _scenref.sort == SceneType.SKYLADDER)
            {
                if (null != mapBtn)
                {
                    mapBtn.gameObject.SetActive(false);
                }
                if (null != raidBtn)
                {
                    raidBtn.gameObject.SetActive(true);
                }
                if (null != dungeonDes)
                {
                    dungeonDes.text = string.Empty;
                    dungeonDes.text = "[b]" + _scenref.des;
                }
                if (null != quitDungeon)
                {
                    // The quit button is shown in DUNGEONS and ARENA only.
                    quitDungeon.gameObject.SetActive(_scenref.sort != SceneType.SKYLADDER);
                }
            }
            else if (_scenref.sort == SceneType.BATTLEFIELD || _scenref.sort == SceneType.COUNTRYWARFIELD)
            {
                if (null != functionObj)
                {
                    functionObj.gameObject.SetActive(false);
                }
                if(null != tirdDes)
                {
                    tirdDes.gameObject.SetActive(false);
                }
            }
            else
            {
                if (null != mapBtn)
                {
                    mapBtn.gameObject.SetActive(true);
                }
                if (null != raidBtn)
                {
                    raidBtn.gameObject.SetActive(false);
                }
                if (null != dungeonDes)
                {
                    dungeonDes.text = string.Empty;
                }
            }
        }
    }

    protected void RefreshDungeonTime()
    {
        // Acts only in DUNGEONS, ARENA or SKYLADDER scenes, and only when DungeonTime is positive;
        // otherwise the timer is left as it is.
        if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS || GameCenter.curGameStage.SceneType == SceneType.ARENA || GameCenter.curGameStage.SceneType == SceneType.SKYLADDER)
        {
            if (GameCenter.dungeonMng.DungeonTime > 0)
            {
                if (null != time)
                {
                    time.gameObject.SetActive(true);
                    // The countdown is SynchroTime minus the player manager's CurTime. Example:
                    // 5000 − 4880 = 120 seconds. The timeout hides the timer.
                    time.StartIntervalTimer(GameCenter.dungeonMng.SynchroTime - GameCenter.mainPlayerMng.CurTime);
                    time.onTimeOut = delegate(GameObject x)
                    {
                        time.gameObject.SetActive(false);
                    };
                }
            }
        }
    }
    private void RefExpTrialWave()
    {
        // Each wave update reveals the counter and writes the current wave number in bold.
        if (null != count)
        {
            count.SetActive(true);
        }
        if (null != wave)
        {
            wave.text = "[b]" + GameCenter.dungeonMng.ExpTrialWave;
        }
    }
    //节日活动按钮的点击效果
    private void ActiveMinderRef()
    {
        // Sets the festival button's phase. Before the window opens, the button is hidden and a
        // countdown to opening runs. During the window, the button shows and counts down to the
        // end. After it, both button and timer are hidden. An empty ActiveDic leaves every widget
        // untouched.
        if (GameCenter.kingSquareMng.ActiveDic.Count == 0)
        {
            return;
        }
        switch (GameCenter.kingSquareMng.ActiveState)
        {
            case ActiveTime.TIMEFRONT:
                if (null != activeMinderBtn)
                {
                    activeMinderBtn.SetActive(false);
                }
                ActiveMinderOpenTimes();
                break;
            case ActiveTime.INTIME:
                ActiveMinderEndTimesRef();
                break;
            case ActiveTime.TIMEAFTER:
                if (null != activeMinderBtn)
                {
                    activeMinderBtn.SetActive(false);
                }
                if (null != activeMinderTime)
                {
                    activeMinderTime.gameObject.SetActive(false);
                }
                break;
            default:
                break;
        }
    }

    //节日活动按钮计时器开启  结束时间
    private void ActiveMinderOpenTimes()
    {
        // Without activeMinderTime nothing happens, and the button stays as ActiveMinderRef left
        // it.
        if (null == activeMinderTime)
        {
            return;
        }
        int _leaveSeconds = GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].ActiveOpenSeconds;
        activeMinderTime.gameObject.SetActive(true);
        // The timer starts even for zero or negative seconds but is hidden at once below. Only a
        // positive count gets the onTimeOut that reveals the button with its configured sprite and
        // name.
        activeMinderTime.StartIntervalTimer(_leaveSeconds);
        if (_leaveSeconds > 0)
        {
            activeMinderTime.onTimeOut = delegate(GameObject x)
            {
                if (null != activeMinderBtn)
                {
                    activeMinderBtn.gameObject.SetActive(true);
                }
                if (null != activeMinderPic)
                {
                    activeMinderPic.spriteName = GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].Pic;
                }
                if (null != activeMinderName)
                {
                    activeMinderName.text = GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].ActiveName;
                }
                activeMinderTime.gameObject.SetActive(false);
            };
        }
        else
        {
            if (null != activeMinderBtn)
            {
                activeMinderBtn.gameObject.SetActive(false);
            }
            activeMinderTime.gameObject.SetActive(false);
        }
    }

    //节日活动按钮计时器结束  开启关闭时间
    private void ActiveMinderEndTimesRef()
    {
        // Without activeMinderEndTime the button is not shown at all. Otherwise it shows at once
        // with its sprite and name, and KingWarEndSeconds is counted down. Expiry, or a
        // non-positive count, hides both button and timer.
        if (null == activeMinderEndTime)
        {
            return;
        }
        int _leaveSeconds = GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].KingWarEndSeconds;
        activeMinderEndTime.gameObject.SetActive(true);
        if (null != activeMinderBtn)
        {
            activeMinderBtn.gameObject.SetActive(true);
        }
        if (null != activeMinderPic)
        {
            activeMinderPic.spriteName = GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].Pic;
        }
        if (null != activeMinderName)
        {
            activeMinderName.text = GameCenter.kingSquareMng.ActivereMinderInfo[GameCenter.kingSquareMng.ActiveID - 1].ActiveName;
        }
        activeMinderEndTime.StartIntervalTimer(_leaveSeconds);
        if (_leaveSeconds > 0)
        {
            activeMinderEndTime.onTimeOut = delegate(GameObject x)
            {
                if (null != activeMinderBtn)
                {
                    activeMinderBtn.gameObject.SetActive(false);
                }
                activeMinderEndTime.gameObject.SetActive(false);
            };
        }
        else
        {
            if (null != activeMinderBtn)
            {
                activeMinderBtn.gameObject.SetActive(false);
            }
            activeMinderEndTime.gameObject.SetActive(false);
        }
    }

    protected void WetherShowTirdUI()
    {
        // tirdDes follows the scene's fatigueEnable flag; a null scene config leaves it unchanged.
        SceneRef _scenref = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (null != _scenref)
        {
            if (null != tirdDes)
            {
                tirdDes.SetActive(_scenref.fatigueEnable);
            }
        }
    }

    /// <summary>
    /// Filters base-attribute updates. Tird, VipLevel and VipExp refresh the Tird display and call
    /// abyssMng.RefreshVirlues when it is set. A Level update re-queries the star state only when
    /// the new level is 40 or 41; 40 is the first level that GetGetStarIsOpen accepts.
    /// </summary>
    protected void RefreshTirdValue(ActorBaseTag _tag, int _value, bool _isfromAbility)
    {
        if (_tag == ActorBaseTag.Tird || _tag == ActorBaseTag.VipLevel || _tag == ActorBaseTag.VipExp)
        {
            RefreshTirdValue();
            if (null != GameCenter.abyssMng.RefreshVirlues)
            {
                GameCenter.abyssMng.RefreshVirlues();
            }
        }
        else if (_tag == ActorBaseTag.Level&&GameCenter.mainPlayerMng.MainPlayerInfo.Level>39&&GameCenter.mainPlayerMng.MainPlayerInfo.Level<42)
        {
            GetStarIsOpen();
        }
    }

    /// <summary>
    /// Only reveals tirdContent; nothing in this class hides it again.
    /// </summary>
    protected void DesShow(GameObject go)
    {
        if (null != tirdContent)
        {
            tirdContent.SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds the Tird label and slider from MainPlayerInfo; with no player info nothing changes.
    /// </summary>
    protected void RefreshTirdValue()
    {
        MainPlayerInfo _info = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (null != _info)
        {
            // The builder is emptied and refilled as "current/max". Example: 30 and 120 give
            // "30/120".
            tirdsb.Remove(0, tirdsb.Length);
            tirdsb.Append(_info.TirdValue);
            tirdsb.Append("/");
            tirdsb.Append(_info.MaxTirdValue);
            if (null != tirdValues)
            {
                tirdValues.text = tirdsb.ToString();
            }
            if (null != tirdSldier)
            {
                // The slider takes the float ratio: 30 of 120 gives 0.25. A MaxTirdValue of 0
                // makes the division yield infinity or NaN.
                tirdSldier.value = (float)_info.TirdValue / _info.MaxTirdValue;
            }
        }
    }
    //左侧小地图
    protected void InitMap()
    {
        // Centres the map on the player's sector by moving mapCtrl by −sector × π from its origin,
        // plus half the frame size. Example: origin (0,0), sector c 10 r 20 and frame 200×160 give
        // about (68.6, 17.2).
        mapCtrl.localPosition = new Vector3(mapCtrlOriginPos.x - mainPlayer.curSector.c * Mathf.PI + mapFrameScale.x / 2, mapCtrlOriginPos.y - mainPlayer.curSector.r * Mathf.PI + mapFrameScale.y / 2, 0);// 开始位置

        // Adds markers for the mobs, NPCs and teammates present now. Later arrivals come through
        // the SceneMng and team events.
        OnAddMonster();
        OnAddNpcs();
        OnAddTeamMate();

        // Fly point markers are created here only and stored as plain GameObjects. OnDeleteObj
        // leaves FlyPoint markers alone.
        List<FlyPoint> flys = GameStageUtility.GetFlypoints(GameCenter.curGameStage);
        for (int i = 0; i < flys.Count; ++i)
        {
            FlyPoint fly = flys[i];
            GameObject go = GameObject.Instantiate(flyPointInstance) as GameObject;
            go.transform.parent = mapCtrl;
            go.transform.localScale = Vector3.one;
            // Every marker sits at sector × π in mapCtrl space. Example: c 10, r 20 → about (31.4,
            // 62.8).
            go.transform.localPosition = new Vector3(fly.curSector.c * Mathf.PI, fly.curSector.r * Mathf.PI, 0);
            flyPointDic.Add(fly.id, go);
        }
    }
    //左侧小地图
    protected void OnAddMonster()
    {
        // Syncs markers without duplicating them: mobs already plotted, dead, or without a sector
        // are skipped, so repeated list updates add only new markers.
        List<Monster> mobs = GameStageUtility.GetMobs(GameCenter.curGameStage);
        for (int i = 0; i < mobs.Count; ++i)
        {
            Monster mob = mobs[i];
            if (mobPointDic.ContainsKey(mob.id) || mob.isDead || null==mob.curSector)
            {
                continue;
            }
            GameObject go = GameObject.Instantiate(mobPointInstance) as GameObject;
            go.transform.parent = mapCtrl;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(mob.curSector.c * Mathf.PI, mob.curSector.r * Mathf.PI, 0);
            // The SmartActorMapPoint bound to the mob is what the dictionary stores, and
            // OnDeleteObj destroys its GameObject through it.
            SmartActorMapPoint controller = go.AddComponent<SmartActorMapPoint>();
            controller.SetTarget(mob);
            mobPointDic.Add(mob.id, controller);
        }
    }

    protected void OnAddNpcs()
    {
        // Same sync as OnAddMonster, but curSector is not checked, so every live NPC that is not
        // yet plotted must have a sector.
        List<NPC> npcs = GameStageUtility.GetNPCs(GameCenter.curGameStage);
        for (int i = 0; i < npcs.Count; ++i)
        {
            NPC npc = npcs[i];
            if (npcPointDic.ContainsKey(npc.id)||npc.isDead)
            {
                continue;
            }
            GameObject go = GameObject.Instantiate(npcPointInstance) as GameObject;
            go.transform.parent = mapCtrl;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(npc.curSector.c * Mathf.PI, npc.curSector.r * Mathf.PI, 0);
            SmartActorMapPoint controller = go.AddComponent<SmartActorMapPoint>();
            controller.SetTarget(npc);
            npcPointDic.Add(npc.id, controller);
        }
    }

    protected void OnAddTeamMate()
    {
        // Adds markers for live teammates that are not yet plotted, then prunes markers of players
        // who left the team.
        List<OtherPlayer> teammates = GameStageUtility.GetTeammates(GameCenter.curGameStage);
        for (int i = 0; i < teammates.Count; ++i)
        {
            OtherPlayer mate = teammates[i];
            if (teamPointDic.ContainsKey(mate.id)||mate.isDead)
            {
                continue;
            }
            GameObject go = GameObject.Instantiate(teamPointInstance) as GameObject;
            go.transform.parent = mapCtrl;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(mate.curSector.c * Mathf.PI, mate.curSector.r * Mathf.PI, 0);
            SmartActorMapPoint controller = go.AddComponent<SmartActorMapPoint>();
            controller.SetTarget(mate);
            teamPointDic.Add(mate.id, controller);
        }
        // Pruning runs only when there are more markers than teammates in the list, and it removes
        // markers whose id is missing from teamMng.TeammatesDic, not from the list. Example:
        // markers A, B, C and a list of A, B remove C when C is not in TeammatesDic.
        if (teamPointDic.Count > teammates.Count)
        {
            // Keys are collected first and removed in a second loop instead of during the foreach
            // over teamPointDic.Keys.
            List<ulong> deletekeys = new List<ulong>();
            foreach (ulong key in teamPointDic.Keys)
            {
                if (!GameCenter.teamMng.TeammatesDic.ContainsKey(key))
                {
                    deletekeys.Add(key);
                }
            }
            for (int i = 0; i < deletekeys.Count; ++i)
            {
                GameObject.Destroy((teamPointDic[deletekeys[i]] as SmartActorMapPoint).gameObject);
                teamPointDic.Remove(deletekeys[i]);
            }
        }
    }

    protected void OnDeleteObj(ObjectType _type, ulong _instanceID)
    {
        // Destroys and unregisters the marker for a removed object. Player removals hit the team
        // markers, and unknown ids or the FlyPoint type do nothing.
        switch (_type)
        {
            case ObjectType.Player:
                if (teamPointDic.ContainsKey(_instanceID))
                {
                    GameObject.Destroy((teamPointDic[_instanceID] as SmartActorMapPoint).gameObject);
                    teamPointDic.Remove(_instanceID);
                }
                break;
            case ObjectType.MOB:
                if (mobPointDic.ContainsKey(_instanceID))
                {
                    GameObject.Destroy((mobPointDic[_instanceID] as SmartActorMapPoint).gameObject);
                    mobPointDic.Remove(_instanceID);
                }
                break;
            case ObjectType.NPC:
                if (npcPointDic.ContainsKey(_instanceID))
                {
                    GameObject.Destroy((npcPointDic[_instanceID] as SmartActorMapPoint).gameObject);
                    npcPointDic.Remove(_instanceID);
                }
                break;
            case ObjectType.FlyPoint:
                break;
        }
    }

    /// <summary>
    /// Recentres with the same formula as InitMap, starting from the fixed origin, so repeated
    /// sector changes never drift.
    /// </summary>
    protected void OnMainPlayerPositionChange(GameStage.Sector _old, GameStage.Sector _new)
    {
        if (null != mapCtrl)
        {
            mapCtrl.localPosition = new Vector3(mapCtrlOriginPos.x - _new.c * Mathf.PI + mapFrameScale.x / 2, mapCtrlOriginPos.y - _new.r * Mathf.PI + mapFrameScale.y / 2, 0);
        }
        
        // The label shows the new sector's c and r, not world coordinates as in OnOpen.
        RefreshPos(_new.c, _new.r);
    }

    private void RefreshPos(int x, int z)
    {
        // Formats the label as bold "(x,z)". Example: 12 and -3 give "[b](12,-3)".
        localPos.text = string.Empty;//清空上一次数据
        StringBuilder _sb = new StringBuilder(32);
        _sb.Append("[b](");
        _sb.Append(x);
        _sb.Append(",");
        _sb.Append(z);
        _sb.Append(")");
        localPos.text = _sb.ToString();
    }

    protected void SetAdvertureRedPoint()
    {
        // The explore button shows a red point if any of Arena, PostReward, OpenTrials,
        // OpenGebuling, Horsefood, HeroBattle or Boss has one. SearchTreasure counts only while
        // Explore is open at argument 3.
        bool _isHaveRedPonit = GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Arena) ||
          GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PostReward) ||
          (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.SearchTreasure) && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Explore, 3))
          || (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OpenTrials)
          || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OpenGebuling)
          || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Horsefood)
          || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroBattle))
          ||GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Boss);
        exploreBtn.SetRedPoint(_isHaveRedPonit);
    }

    //社交红点提示总和
    protected void SetSocietyTip()
    {
        // The society entry tip follows unread mail only. JugeSetMailBoxTip also updates the mail
        // count label as a side effect.
        bool _leftcount = JugeSetMailBoxTip();
        bool _hasTip = _leftcount;

        societyObjTip.SetActive(_hasTip);
    }

    protected void SetMailBoxTip()
    {
        SetSocietyTip();
    }

    protected bool JugeSetMailBoxTip()
    {
        // Shows the unread count and hides the label at zero; 3 unread shows "3". Returns whether
        // any mail is unread.
        int _count = GameCenter.mailBoxMng.MailIsNotReadNum;
        newMailTip.text = _count.ToString();
        newMailTip.gameObject.SetActive(_count > 0);
        return _count > 0;
    }

    protected void SetChatTip()
    {
        // Chat count changes re-run SetSocietyTip, which reads only the mail count.
        SetSocietyTip();
    }

    protected bool JugeSetChatTip()
    {
        // True when ChatTip differs from the empty string; a null ChatTip also gives true, because
        // string.Equals(null, "") is false.
        string _chatTips = GameCenter.chatMng.ChatTip;

        return !string.Equals(_chatTips, string.Empty);
    }

    //福利入口红点
    protected void SetWelfareTip(bool _funOpenIsTure = false)
    {
        // ORs the common reward, hero equip and festival sources and stores the result in
        // hasWilfare for NewWelfareRedTip. _funOpenIsTure reaches only the common reward check.
        bool _CommandTixZao = SetCommondRewardWilfareTip(_funOpenIsTure);
        bool _causeList = SetHeroEquipGsWilfareTip();
        bool _activitePoint = SetFestivalWilfareTip();
        bool _hasTip = (_CommandTixZao || _causeList || _activitePoint) ? true : false;
        hasWilfare = _hasTip;
        if (null != commondRewardTip)
        {
            commondRewardTip.SetActive(_hasTip);
        }
        NewWelfareRedTip();
    }

    protected void SetJackpotTip()
    {
        // Backpack updates recompute the whole welfare tip.
        SetWelfareTip();
    }

    private void SetNewJackpotRedPoint()
    {
        // While Luck is locked, hasJackpot and randChestTip keep their previous values.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Luck))
        {
            hasJackpot = GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Luck);
            randChestTip.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Luck));
        }
    }

    private void NewWelfareRedTip()
    {
        // The welfare entry red point is on when either hasWilfare or hasTfRedTip is set.
        // SetWelfareTip and SetTFBoxTip each update their own flag before calling this.
        if (!hasWilfare && !hasTfRedTip)
        {
            if (null != welfareTipRedObj)
            {
                welfareTipRedObj.SetActive(false);
            }
        }
        else
        {
            if (null != welfareTipRedObj)
            {
                welfareTipRedObj.SetActive(true);
            }
        }
    }
    

    protected void OnlineTime()
    {
        // The timer end is set on the realtimeSinceStartup clock: remaining seconds (Time −
        // curValue) plus now. Example: Time 600, curValue 200, now 1000 → 1400. On expiry the
        // reward is marked claimable and OnlineReward data is requested. A null info does nothing.
        OnlineRewardInfo _info = GameCenter.commonRewardMng.GetOnlineTime();
        if (null != _info)
        {
            int _time = _info.Time - _info.curValue + (int)Time.realtimeSinceStartup;

            // Because now is added, the else branch runs only when curValue exceeds Time by more
            // than the seconds since startup; it marks the reward claimable at once.
            if (_time >= 0)
            {
                onlineTime.StartTimer(_time);
                onlineTime.onTimeOut = delegate(GameObject x)
                {
                    GameCenter.commonRewardMng.SetOnlieRewardCanGet(_info.id);
                    GameCenter.commonRewardMng.C2S_AskServerData(RewardSystemType.OnlineReward);
                };
            }
            else
            {
                GameCenter.commonRewardMng.SetOnlieRewardCanGet(_info.id);
            }
        }
    }

    protected void SetCommondRewardTip()
    {
        SetWelfareTip();
    }

    protected bool SetCommondRewardWilfareTip(bool _funOpenIsTure = false)
    {
        // Sums the reward counts of every reward system. Example: values 1, 0 and 2 give 3.
        Dictionary<RewardSystemType, int> _state = GameCenter.commonRewardMng.rewardState;
        int _times = 0;

        foreach (int i in _state.Values)
        {
            _times += i;
        }

        // The flag is true when Gift is open or the caller forces it. The tip needs a positive sum
        // as well.
        bool _funNotOpend = GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Gift) || _funOpenIsTure;

        return ((_times > 0) && _funNotOpend) ? true : false;
    }

    protected bool SetHeroEquipGsWilfareTip()
    {
        // Needs Gift open, a positive ActivitiesTimes, and at least one entry in the hero awake,
        // equip or Gs red-point collections.
        bool _isOpen = false;
        //调整为福利下整体开关  而不是 只有其下四个不能二级分类
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Gift) && GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
        {
            if (GameCenter.commonHeroEquipMng.HeroAwakeRedPoint.Count == 0 &&
                GameCenter.commonHeroEquipMng.EquipImpRedPoint.Count == 0 &&
                GameCenter.commonHeroEquipMng.GsImpRedPoint.Count == 0)
            {
                _isOpen = false;
            }
            else
            {
                _isOpen = true;
            }
        }

        return _isOpen;
    }

    protected bool SetFestivalWilfareTip()
    {
        bool _isOpen = false;
        // Needs Gift open, a current festival with a non-zero HasEnd, and at least one entry in
        // FestivalRedPoint.
        if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Gift) && GameCenter.rechargeRewardMng.CurFestivalInfo != null && GameCenter.rechargeRewardMng.CurFestivalInfo.HasEnd != 0)
        {
            if (GameCenter.rechargeRewardMng.FestivalRedPoint.Count == 0)
            {
                _isOpen = false;
            }
            else
            {
                _isOpen = true;
            }
        }
        return _isOpen;
    }

    protected void SetCommonRewardTipAlongFunOpen()
    {
        // Used when Gift unlocks. The forced flag makes the common reward part count as open even
        // if IsOpenFun(Gift) does not report it yet; the other two sources still check IsOpenFun.
        SetWelfareTip(true);
    }

    protected void DartTime()
    {
        // Runs only when dartMng reports enough time and level. A positive remainder starts
        // dartTime ending at now plus the remainder (90 s at realtime 1000 → 1090) and calls
        // OutTime on expiry; zero or less calls OutTime immediately.
        dartReaminTime = GameCenter.dartMng.RemainSeconds;
        if (GameCenter.dartMng.IsHaveEnuoughTime && GameCenter.dartMng.LvIsEnough)
        {
            if (dartReaminTime > 0)
            {
                dartTime.StartTimer(dartReaminTime + (int)Time.realtimeSinceStartup);

                dartTime.onTimeOut = delegate(GameObject x)
                {
                    OutTime();
                };
            }
            else
            {
                OutTime();
            }
        }
    }

    protected void OutTime()
    {
        // Prompts only while IsInDartTime is set and no tip has been shown, and only outside
        // ARENA, BATTLEFIELD, COUNTRYWARFIELD, DUNGEONS and SKYLADDER. Confirming traces to
        // ProtectDartInfo's NPC when that info exists.
        if (GameCenter.dartMng.IsInDartTime && !GameCenter.dartMng.IsAlreadyedTip)
        {
            SceneType _type = GameCenter.curGameStage.SceneType;
            if (_type != SceneType.ARENA && _type != SceneType.BATTLEFIELD && _type != SceneType.COUNTRYWARFIELD && _type != SceneType.DUNGEONS && _type != SceneType.SKYLADDER)
            {

                GameCenter.messageMng.AddClientMsg(377, (o) =>
                {
                    DartInfo info = GameCenter.dartMng.ProtectDartInfo;
                    if (info != null)
                    {
                        GameCenter.curMainPlayer.GoTraceNPC(info.NpcID);
                    }
                }, (o) =>
                {
                });
                // The flag is set only when the prompt is queued. In an excluded scene it stays
                // unset, so a later call can still prompt.
                GameCenter.dartMng.IsAlreadyedTip = true;
            }
        }
    }

    protected void KingSquareTime()
    {
        // Same pattern as DartTime, using kingSquareMng's open seconds, LvIsEnough and
        // KingOutTime. A missing kingWarTime is logged and the method returns.
        if (null == kingWarTime)
        {
            Debug.LogError("找不到名为kingwartime的组件");
            return;
        }
        int _time = GameCenter.kingSquareMng.KingWarOpenSeconds;
        if (GameCenter.kingSquareMng.LvIsEnough)
        {
            if (_time > 0)
            {
                kingWarTime.StartTimer(_time + (int)Time.realtimeSinceStartup);

                kingWarTime.onTimeOut = delegate(GameObject x)
                {
                    KingOutTime();
                };
            }
            else
            {
                KingOutTime();
            }
        }
    }

    protected void KingOutTime()
    {
        // Prompts once per IsAlreadyedTipWar under the same scene rules as OutTime. Confirming
        // opens COUNTRYFIGHTWND on its KINGSQUAREWAR sub-page.
        if (GameCenter.kingSquareMng.IsInKingTime && !GameCenter.kingSquareMng.IsAlreadyedTipWar)
        {
            SceneType _type = GameCenter.curGameStage.SceneType;
            if (_type != SceneType.ARENA && _type != SceneType.BATTLEFIELD && _type != SceneType.COUNTRYWARFIELD && _type != SceneType.DUNGEONS && _type != SceneType.SKYLADDER)
            {

                GameCenter.messageMng.AddClientMsg(381, (o) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.COUNTRYFIGHTWND, SubGUIType.KINGSQUAREWAR);
                }, (o) =>
                {
                });
                GameCenter.kingSquareMng.IsAlreadyedTipWar = true;
            }
        }
    }

    protected void SetRedPoint()
    {
        // A null CurActivityEveryDaysInfo counts as no reward, so the red object is hidden.
        bool _isHaveReward = GameCenter.treasureBookMng.CurActivityEveryDaysInfo != null ? GameCenter.treasureBookMng.CurActivityEveryDaysInfo.IsHaveRewardCanGet : false;
        dailyEventHelperRedObj.SetActive(_isHaveReward);
    }

    protected void TFBoxCountTime()
    {
        // Takes the box currently in progress, if any. The timer end is RemainTime plus now, or 0
        // without a box, and that same value is passed to SetTFBoxTip. Example: RemainTime 300 at
        // now 50 → end 350, and the tip stays off until expiry calls SetTFBoxTip(0).
        TFBoxInfo info = GameCenter.inventoryMng.GetCurProccingBox();
        TFBoxtimer.gameObject.SetActive(info != null ? true : false);
        int time = info != null ? info.RemainTime + (int)Time.realtimeSinceStartup : 0;
        if (info != null)
        {
            // Overrides the visibility set above: a box with no time left keeps its timer hidden,
            // although StartTimer still runs.
            TFBoxtimer.gameObject.SetActive(info.RemainTime > 0);//时间倒计时
            TFBoxtimer.StartTimer(time);
            if (time >= 0)
            {
                TFBoxtimer.onTimeOut = delegate(GameObject x)
                {
                    // On expiry the box is marked Open, the timer is hidden, and the tip is
                    // re-evaluated as if no time remained.
                    GameCenter.inventoryMng.SetState(info, TFBoxInfo.State.Open);
                    TFBoxtimer.gameObject.SetActive(false);
                    SetTFBoxTip(0);
                };
            }
        }
        SetTFBoxffectTip();
        SetTFBoxTip(time);
    }

    protected void SetTFBoxTip(int _time)
    {
        // The tip is on when the box list is non-empty and _time is not positive. The result also
        // reaches the welfare red point through hasTfRedTip.
        bool _hasTip = GameCenter.inventoryMng.tfBoxInfoList.Count > 0 && !(_time > 0);
        hasTfRedTip = _hasTip;
        TFBoxTip.SetActive(_hasTip);
        NewWelfareRedTip();
    }

    protected void SetTFBoxffectTip()
    {
        // The effect shows only when boxes exist and inventoryMng.IsHaveOtherActionBox() returns
        // false.
        bool _noBox = !(GameCenter.inventoryMng.tfBoxInfoList.Count > 0) || GameCenter.inventoryMng.IsHaveOtherActionBox();
        TFBoxEffectTip.SetActive(!_noBox);
    }

    private void RefOpenServicePoint()
    {
        if (null != openServiceTip)
        {
            // On if any of the level, warfare, hero or Gs open-service flags is set, and off
            // otherwise.
            if (GameCenter.openServiceMng.LevelOpenServiceRed || GameCenter.openServiceMng.WarfareOpenServiceRed || GameCenter.openServiceMng.HeroOpenServiceRed || GameCenter.openServiceMng.GsOpenServiceRed)
            {
                openServiceTip.SetActive(true);
            }
            else
            {
                openServiceTip.SetActive(false);
            }
        }
    }
    private void RefSevenTargetPoint()
    {
        if (null != targetRedPointObj)
        {
            // Both objects copy their sevenTargetMng flags directly, and each is skipped when
            // unassigned.
            if (GameCenter.sevenTargetMng.targetRedPoint)
            {
                targetRedPointObj.SetActive(true);
            }
            else
            {
                targetRedPointObj.SetActive(false);
            }
        }
        if (null != targetEffectObj)
        {
            if (GameCenter.sevenTargetMng.targetEffect)
            {
                targetEffectObj.SetActive(true);
            }
            else
            {
                targetEffectObj.SetActive(false);
            }
        }
    }

    protected void SetSysOpenFun()
    {
        //地图
        if (null != largeMapBtn)
        {
            // Re-derives every gated button from IsOpenFun. largeMapBtn is activated or
            // deactivated outright; the other buttons receive their state through SetOpenState.
            largeMapBtn.gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Map));
        }
        //商店
        if (null != mallBtn)
        {
            mallBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mall));
        }
        //日常
        if (null != dailyBtn)
        {
            dailyBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Activate));
        }
        //社交
        if (null != friendBtn)
        {
            friendBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Friend));
        }
        //福袋
        if (null != randChestBtn)
        {
            randChestBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Luck));
        }
        //排行
        if (null != rankButton)
        {
            rankButton.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Rand));
        }
        //探险
        if (null != exploreBtn)
        {
            // Explore is gated on FunctionType.Dragon with argument 1.
            exploreBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Dragon, 1));
        }
        if (null != dailyEventHelperBtn)
        {
            // dailyEventHelperBtn is gated on FunctionType.Arena.
            dailyEventHelperBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Arena));
        }
        //福利
        if (null != commondRewardBtn)
        {
            commondRewardBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Gift));
        }
        //英雄远征
        if (null != heroExpeditionBtn)
        {
            heroExpeditionBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroExpedition));
        }
        //7日目标
        if (null != sevenTargetBtn)
        {
            sevenTargetBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.SevenTarget));
        }
    }

    protected void SysOpenFunction(int ID)
    {
        // Handles one unlock event. The config entry for ID gives the function, and only that
        // function's button is opened; this switch never closes anything. The Map, Mall, Dragon,
        // Luck, Gift and Rand buttons are used here without null checks.
        FunctionType _type = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
        switch (_type)
        {
            case FunctionType.Map://小地图
                {
                    largeMapBtn.gameObject.SetActive(true);
                }
                break;
            case FunctionType.Mall://商城
                {
                    mallBtn.SetOpenState(true);
                } break;
            case FunctionType.Dragon://探险
                {
                    exploreBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Activate://活动 
                {
                    if (null != dailyBtn)
                    {
                        dailyBtn.SetOpenState(true);
                    }
                }
                break;
            case FunctionType.TestField://试炼
                {
                } break;
            case FunctionType.Friend://好友
                {
                    if (null != friendBtn)
                    {
                        friendBtn.SetOpenState(true);
                    }
                }
                break;
            case FunctionType.Luck://福袋
                {
                    randChestBtn.SetOpenState(true);
                }
                break;
            case FunctionType.Explore://探险
                {
                } break;
            case FunctionType.Gift://福利
                {
                    commondRewardBtn.SetOpenState(true);
                    // A Gift unlock also refreshes the welfare tip with the function forced open.
                    SetCommonRewardTipAlongFunOpen();
                } break;
            case FunctionType.Rand://排行榜
                {
                    rankButton.SetOpenState(true);
                }
                break;
            case FunctionType.Growhappy:
                break; 
            case FunctionType.SevenTarget:
            {
                if (null != sevenTargetBtn)
                {
                    sevenTargetBtn.SetOpenState(true);
                }
            }
                break;
            case FunctionType.HeroExpedition:
            {
                if (null != heroExpeditionBtn)
                {
                    heroExpeditionBtn.SetOpenState(true);
                }
            }
                break;
            default:
                break;
        }

    }
    private void SetThisActive(bool _state)
    {
        // Opens or releases this window through the UI manager by its own GUIType.
        if (_state)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP);
        }
        else
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.LITTLEMAP);
        }
    }

    private void OnClickFaceBookBtn(GameObject obj)
    {
        // Calls the SDK manager singleton's share with type 3 and four empty strings.
        LanreroSdkManager.Instance.UsrShare(3, string.Empty, string.Empty, string.Empty, string.Empty);
    }
    private void StartPlayAnimation(TaskInfo _info)
    {
    }
    //[TIPS] 国家战租住
    private void SetCountryWarTime()
    {
        // Both state markers are hidden first, then the one for campMng.CurState is shown: 0 →
        // prepareObj, 1 → fightingObj, anything else → neither.
        fightingObj.SetActive(false);
        prepareObj.SetActive(false);
        switch (GameCenter.campMng.CurState)
        {
            case 0:
                prepareObj.SetActive(true);
                break;
            case 1:
                fightingObj.SetActive(true);
                break;
            default:
                break;
        }
        // The timer ends at CountryWarTime plus now, and on expiry campMng is asked for the time
        // again. This method handles OnGetTimerEvent, so a reply that raises that event restarts
        // the countdown.
        countryWarTimer.StartTimer(GameCenter.campMng.CountryWarTime + (int)Time.realtimeSinceStartup);
        countryWarTimer.onTimeOut = delegate(GameObject x)
        {
            GameCenter.campMng.C2S_AskCountryWarTime();
        };
    }

    protected void SetHeroExpedState()
    {
        //根据系统开启还是要屏蔽起来
        if (!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.HeroExpedition))
        {
            TaskDoingObj.SetActive(false);
            TaskFinishObj.SetActive(false);
            heroTimer.gameObject.SetActive(false);
            return;
        }
        if (null == TaskDoingObj || null == TaskFinishObj || null == heroTimer)
        {
            Debug.LogError("英雄远征任务状态预制为空");
            return;
        }
        // DoingTaskShortestTime −1 hides everything, 0 shows the finish marker, and a positive
        // value shows the doing marker with a countdown ending at now plus that many seconds. When
        // that countdown expires, the doing marker is swapped for the finish marker.
        int _doingTimes = GameCenter.heroExpeditionMng.DoingTaskShortestTime;
        if (_doingTimes == -1)
        {
            TaskDoingObj.SetActive(false);
            TaskFinishObj.SetActive(false);
            heroTimer.gameObject.SetActive(false);
        }
        else if (_doingTimes == 0)
        {
            TaskFinishObj.SetActive(true);
            TaskDoingObj.SetActive(false);
            heroTimer.gameObject.SetActive(false);
        }
        else
        {
            TaskDoingObj.SetActive(true);
            TaskFinishObj.SetActive(false);
            heroTimer.gameObject.SetActive(true);
            heroTimer.StartTimer(_doingTimes + (int)Time.realtimeSinceStartup);
            heroTimer.onTimeOut = delegate(GameObject x)
            {
                TaskFinishObj.SetActive(true);
                TaskDoingObj.SetActive(false);
                heroTimer.gameObject.SetActive(false);
            };
        }
    }

    private void BeginGameTime()
    {
        // Shows the button and timer, then counts OpenServiceWholeTimes down with
        // StartIntervalTimer, which takes remaining seconds rather than an end time. Expiry, or a
        // non-positive value, hides both.
        int _leaveSeconds = GameCenter.openServiceMng.OpenServiceWholeTimes;
        beginGameTime.gameObject.SetActive(true);
        beginGameButton.gameObject.SetActive(true);
        beginGameTime.StartIntervalTimer(_leaveSeconds);
        if (_leaveSeconds > 0)
        {
            beginGameTime.onTimeOut = delegate(GameObject x)
            {
                beginGameButton.gameObject.SetActive(false);
                beginGameTime.gameObject.SetActive(false);
            };
        }
        else
        {
            beginGameButton.gameObject.SetActive(false);
            beginGameTime.gameObject.SetActive(false);
        }
    }

    private void TreasureTime()
    {
        // Same pattern as BeginGameTime, using TreasureEndTime with treasuresActiveBtn and
        // treasureTime.
        int _leaveSeconds = GameCenter.gmActivityMng.TreasureEndTime;
        treasureTime.gameObject.SetActive(true);
        treasuresActiveBtn.gameObject.SetActive(true);
        treasureTime.StartIntervalTimer(_leaveSeconds);
        if (_leaveSeconds > 0)
        {
            treasureTime.onTimeOut = delegate(GameObject x)
            {
                treasuresActiveBtn.gameObject.SetActive(false);
                treasureTime.gameObject.SetActive(false);
            };
        }
        else
        {
            treasuresActiveBtn.gameObject.SetActive(false);
            treasureTime.gameObject.SetActive(false);
        }
    }

    private void GetStarIsOpen()
    {
        // Runs the web query as a coroutine, so frames keep running while the request is pending.
        StartCoroutine(GetGetStarIsOpen());
    }

    private IEnumerator GetGetStarIsOpen()
    {
        // sourceId keeps its default unless GameCenter's platform flag is set, in which case the
        // SDK supplies it.
        string sourceId = "999";
        string platform = string.Empty;

        // Every runtime other than iPhone, including the editor, reports "android".
        if (Application.platform == RuntimePlatform.Android)
        {
            platform = "android";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            platform = "ios";
        }
        else
        {
            platform = "android";
        }

        if (GameCenter.instance.isPlatform)
        {
             sourceId = LanreroSdkManager.Instance.GetSourceId();
        }

        // DateTime ticks are 100 ns units, so dividing by 10000 gives milliseconds from the local
        // clock.
        long dateTime = System.DateTime.Now.Ticks / 10000;
        // The signed string lists the parameters in alphabetical key order joined with "&",
        // followed by a colon suffix. Its MD5 hex digest becomes the Sign parameter.
        string signMD5 =
            "Action=chaxun" +
            "&GameID=14" +
            "&Platform=" + platform +
            "&RoleID=" + GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID + 
            "&ServerID=" + GameCenter.loginMng.Login_ID +
            "&SourceID=" + sourceId + 
            "&Time=" + dateTime +
            "&UserID=" + GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID + 
            ":SIGN_SECRET_PLACEHOLDER";
        string wwwText = string.Empty;
        // The query carries the same values as the signed string in a different order, plus Act
        // and the Sign digest.
        wwwText = string.Format("http://reward-api.example//rpc/handle?Act=FiveStar&SourceID={0}&GameID=14&Time={1}&Sign={2}&Action=chaxun&RoleID={3}&Platform={4}&UserID={5}&ServerID={6}",
            sourceId, dateTime, StrToMD5(signMD5), GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID,
            platform, GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID, GameCenter.loginMng.Login_ID);
        WWW www = new WWW(wwwText);
        yield return www;
        Debug.Log("刷新奖励  www.text = " + www.text);
        // After the yield the request has finished; if isDone were false, isOpen would keep its
        // previous value.
        if (www.isDone)
        {
            // A body containing close, yet, error or ok turns the feature off and releases
            // STARREPUTATIONWND.
            if (www.text.Contains("close") ||
                www.text.Contains("yet") ||
                www.text.Contains("error") ||
                www.text.Contains("ok"))
            {
                isOpen = false;
                GameCenter.uIMng.ReleaseGUI(GUIType.STARREPUTATIONWND);
            }
            else
            {
                // Any other body, including an empty one, turns it on only at level 40 and above;
                // level 39 gives false.
                isOpen = true && GameCenter.mainPlayerMng.MainPlayerInfo.Level > 39;
            }
        }
        // The request is disposed after reading, and starGiftBtn is set from isOpen on every path.
        www.Dispose();
        Debug.Log("isOpen  : " + isOpen);
        starGiftBtn.gameObject.SetActive(isOpen);
    }

    protected string StrToMD5(string _str)
    {
        // Trims, encodes with Encoding.Default and hashes with MD5, so the bytes and digest for
        // non-ASCII text depend on that default encoding.
        byte[] _testByte = System.Text.Encoding.Default.GetBytes((_str.Trim()));
        MD5 _md5 = new MD5CryptoServiceProvider();
        byte[] _md5Ret = _md5.ComputeHash(_testByte);
        string _md5_Str = string.Empty;
        for (int i = 0; i < _md5Ret.Length; i++)
        {
            // Each of the 16 digest bytes becomes two lowercase hex digits, giving 32 characters.
            _md5_Str += _md5Ret[i].ToString("x2");
        }
        return _md5_Str.ToLower();
    }

    public void FaceBookIsShow()
    {
        // The button is shown only when the little-map manager's flag equals 1; any other value
        // hides it.
        if(null!=faceBookBtn)
        {
            faceBookBtn.gameObject.SetActive(GameCenter.littleMapMng.facebookIsOpen == 1);
        }
    }
    #endregion
}
