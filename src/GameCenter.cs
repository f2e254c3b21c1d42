/*
 * The game's root object: holds the managers every part reaches through its static fields, loads
 * the config tables at start, creates the managers (those that read the main player once it
 * arrives), runs the stages from the asset check to the game, and ends the program.
 */
using System;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// Lives on one persistent object. Awake wires the UI, camera and network, starts every config
/// load, creates the managers that need no main player and adds the first stage. CreatePlayerMngs
/// is called later. Stages replace each other as components on this same object.
/// </summary>
public class GameCenter : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the running component, so it stays null for any code that runs before that
    /// Awake.
    /// </summary>
    public static GameCenter instance;

    /// <summary>
    /// Found in Awake by the object name UIRoot, so Awake needs such an object carrying a UIMng;
    /// the camera manager below is built from it.
    /// </summary>
    public static UIMng uIMng;

    /// <summary>
    /// Built around the first Camera among the children of uIMng.uIRoot, so it can only be created
    /// after uIMng is set.
    /// </summary>
    public static CameraMng cameraMng;

    /// <summary>
    /// 与服务器的连接状态变化
    /// </summary>
    public static event Action<bool> OnConnectStateChange;

    /// <summary>
    /// Reads NetMsgMng's state on every access, with no cached copy; AskNetDelay checks it before
    /// each ping.
    /// </summary>
    public bool IsConnected
    {
        get { return NetMsgMng.IsConnected; }
    }

    /// <summary>
    /// Order matters here. uIMng must exist before the camera manager reads it, and the config
    /// loads start before any manager is created. Actor managers come before the social, item and
    /// event ones. The first stage is added last, once every static manager set here exists.
    /// </summary>
    private void Awake()
    {
        // Assigned first so anything reached later in this Awake can already use
        // GameCenter.instance.
        instance = this;
        // Keeps this object, and the stage component on it, alive through scene loads.
        DontDestroyOnLoad(gameObject);
        uIMng = GameObject.Find("UIRoot").GetComponent<UIMng>();
        cameraMng = CameraMng.CreateNew(uIMng.uIRoot.GetComponentInChildren<Camera>());
        // Removing before adding leaves exactly one subscription even if Awake runs again, since
        // removing an absent static handler does nothing.
        NetMsgMng.OnConnectStateChange -= ConnectStateChange;
        NetMsgMng.OnConnectStateChange += ConnectStateChange;
        LoadConfig();
        // Besides the login managers, this registers the ping handler and starts the 5-second ping
        // loop, so delay measurement runs from startup.
        CreateLoginMngs();
        CreateActorMngs();
        CreateSocialMngs();
        CreateItemMngs();
        CreateEventMngs();
        // The UpdateAssetStage waits for the config loads started above, so it must be added after
        // LoadConfig.
        GoUpdateAsset();
    }

    /// <summary>
    /// 主角信息建好（进入游戏）时、通知新主角之前，创建或重建读主角信息的管理器：公会、背包和任务，再是读它们的活动管理器
    /// </summary>
    public static void CreatePlayerMngs()
    {
        // Needs mainPlayerMng from CreateActorMngs, so this can only run after Awake. Each step
        // stores its managers on mainPlayerMng (guildMng, inventoryMng, taskMng, suitMng,
        // mountMng, heroExpeditionMng) before the next step creates more. A second call replaces
        // every one of them with what CreateNew returns.
        CreateGuildMng();
        CreatePlayerItemMngs();
        CreatePlayerEventMngs();
    }

    private void Update()
    {
        // The only per-frame call in this class. NetMsgMng is pumped from Unity's Update, so its
        // processing stops while this component is disabled.
        NetMsgMng.Update();
    }

    private static void ConnectStateChange(bool _isConnect)
    {
        // Relays NetMsgMng's event to GameCenter.OnConnectStateChange. The null check covers the
        // case with no subscribers, where the event field is null.
        if (OnConnectStateChange != null) OnConnectStateChange(_isConnect);
    }

    /// <summary>
    /// 加载全部配置表，ConfigMng.Instance.Pendings归零时加载完毕
    /// </summary>
    private void LoadConfig()
    {
        // Each Init call starts one table and no result is checked here. Readiness is tracked by
        // ConfigMng.Instance.Pendings, so a new table needs its own Init call added to this list.
        ConfigMng config = ConfigMng.Instance;
        config.InitActivereMinderRefTable();
        config.InitBoxingClubRefTable();
        config.InitAbyssBoxRefTable();
        config.InitAdventureStoreRefTable();
        config.InitBattleFieldRefTable();
        config.InitBuyGoldRefTable();
        config.InitPrivateBossRefTable();
        config.InitBigLuckWheelRefTable();
        config.InitCampRefTable();
        config.InitCreateSettingRefTable();
        config.InitCosmeticRefTable();
        config.InitCampActRefTable();
        config.InitCarnivalLevelRefTable();
        config.InitCarnivalWarfareRefTable();
        config.InitCarnivalHeroRefTable();
        config.InitCarnivalGsRefTable();
        config.InitFittingRoom();
        config.InitDailyRewardRefTable();
        config.InitDiamondRefTable();
        config.InitDiamondExpRefTable();
        config.InitDungenChapterRefTable();
        config.InitDungenRewardRefTable();
        config.InitDungeonGroupRefTable();
        config.InitStoryDungeonRefTable();
        config.InitDungeonRefTable();
        config.InitDebrisRefTable();
        config.InitGuildDonateRefTable();
        config.InitGuildDropContentRefTable();
        config.InitDrawRefTable();
        config.InitDartRefTable();
        config.InitEntourageRefTable();
        config.InitEntourageExpRefTable();
        config.InitEntourageTalkRefTable();
        config.InitEquipmentRefTable();
        config.InitEquipImpRewardRefTable();
        config.InitCountryEnRefTable();
        config.InitFlyPointRefTable();
        config.InitFettersRefTable();
        config.InitFettersLvRefTable();
        config.InitFortressRefTable();
        config.InitGuildDungeonTeamRefTable();
        config.InitGuildFunctionRefTable();
        config.InitGuildRankRefTable();
        config.InitGuildRedBoxRefTable();
        config.InitGuildLevRefTable();
        config.InitGSRewardRefTable();
        config.InitGrowthConfigRefTable();
        config.InitGrowthTypeRefTable();
        config.IniHerosChallengeRefTable();
        config.InitHeroDekaronRefTable();
        config.InitHeroStarRewardRefTable();
        config.InitHeroExpeditionRefTable();
        config.InitHeroMasteryRefTable();
        config.InitHeroMasteryGrowRefTable();
        config.InitHeroMasteryLevelRefTable();
        config.InitImproveRefTable();
        config.InitInscriptionConfigRefTable();
        config.InitInscriptionGrowRefTable();
        config.InitInscriptionClassRefTable();
        config.InitKingSquareRefTable();
        config.InitLevelRewardRefTable();
        config.InitLargeMapRefTable();
        config.InitMonsterTable();
        config.InitMonsterDistributionRef();
        config.InitMailRefTable();
        config.InitMasteryRefTable();
        config.InitMountRefTable();
        config.InitMountEqRefTable();
        config.InitMountIllusionRefTable();
        config.InitMilitarySkillRefTable();
        config.InitMilitaryRefTable();
        config.InitMoveSandRefTable();
        config.InitSourceRefTable();
        config.InitMainCityHangUpRefTable();
        config.InitNPCRefTable();
        config.InitNPCTypeRefTable();
        config.InitNPCActionRefTable();
        config.InitNPCAIRefTable();
        config.InitNewguideRefTable();
        config.InitNameRefTable();
        config.InitOnlineRewardRefTable();
        config.InitPlayerConfigRefTable();
        config.InitPlayerExpRefTable();
        config.InitBubbleRefTable();
        config.InitPetRefTable();
        config.InitPetSkillRefTable();
        config.InitPetCollectRefTable();
        config.InitParaRefTable();
        config.InitPassiveSkillRefTable();
        config.InitPeakLvRefTable();
        config.InitPostWeekRewardRefTable();
        config.InitPowerFurnRefTable();
        config.InitPowerFurnLevelRefTable();
        config.InitRelationRefTable();
        config.InitRankElementRefTable();
        config.InitRelicRefTable();
        config.InitRelicRecoveredRef();
        config.InitRubbishSwordRef();
        config.InitRelicRecoveredLvRef();
        config.InitRelicExpRefTable();
        config.InitRelicLevelSkillRefTable();
        config.InitRechargeRefTable();
        config.InitVipRefTable();
        config.InitRechargeLoginRefTable();
        config.InitRechargeGrowRefTable();
        config.InitRechargeFirstRefTable();
        config.InitRechargeDaysRewardRefTable();
        config.InitRandPropRefTable();
        config.InitGuildDungeonRefTable();
        config.InitRoyalBoxRefTable();
        config.InitArtifactRefTable();
        config.InitSceneRefTable();
        config.InitSceneNPCRefTable();
        config.InitSceneItemRefTable();
        config.InitSceneItemDisRefTable();
        config.InitSkillMainRefTable();
        config.InitSkillPerformanceRefTable();
        config.InitSkillRuneRefTable();
        config.InitSkillMainLvRefTable();
        config.InitStarLevelRefTable();
        config.InitSkillBuffRefTable();
        config.InitSkillLvDataRefTable();
        config.InitStoreCellRefTable();
        config.InitMallRefTable();
        config.InitServerMSGRefTable();
        config.InitSignsRefTable();
        config.InitSignsRewardsRefTable();
        config.InitStoryRewardRefTable();
        config.InitSysOpenRefTable();
        config.InitSuitRefTable();
        config.InitSoulLinkRefTable();
        config.InitStarPropertyRefTable();
        config.InitTaskConfigTable();
        config.InitTrapRefTable();
        config.InitTitleRefTable();
        config.InitGuildTecExpRefTable();
        config.InitGuildTecRefTable();
        config.InitTipsRefTable();
        config.InitTrialsGroupRefTable();
        config.InitTrialsDiffRefTable();
        config.InitTargetMainRefTable();
        config.InitTargetConfigRefTable();
        config.InitTimeLimitSwitchRefTable();
        config.InitTextReplaceConfigRefTable();
        config.InitTreasuresActiveRefTable();
        config.InitToppkRefTable();
        config.InitToppkRankRewardRefTable();
        config.InitToppkScoreRewardRefTable();
        config.InitTruckRefTable();
        config.InitUILevelConfigRefTable();
        config.InitUILabelTranslationRefTable();
        config.InitUseLimitRefTable();
        config.InitWildBossRefTable();
        config.InitWarFightGuideRefTable();
        config.InitArrowRefTable();
        config.InitAbyssConfigRefTable();
        config.InitSFBConfigRefTable();
        config.InitPetThingsConfigRefTable();
        config.InitPetMetrisConfigRefTable();
        config.InitAttributeTypeRefTable();
        config.InitActivitiesRefTable();
        config.InitActRewardsRefTable();
        config.InitGuildPowerRefTable();
        config.InitArcheologyPointRefTable();
        config.InitArcheologyEnemyRefTable();
        config.InitAchievementRefTable();
        config.InitAchieveLevelRefTable();
        config.InitAchieveTypeRefTable();
        config.InitAdventureRefTable();
        config.InitArenaRewardRefTable();
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void GameExit()
    {
        // Application.Quit ends a built player but has no effect inside the Unity editor.
        Application.Quit();
    }

    /// <summary>
    /// The managers from here to soundMng are created in CreateLoginMngs, during Awake, and so
    /// exist before the first stage.
    /// </summary>
    public static LoginMng loginMng;

    public static LoginNoticeMng loginNoticeMng;

    public static MessageMng messageMng;

    public static MsgLoackingMng msgLoackingMng;

    public static TimeMng timeMng;

    public static SoundMng soundMng;

    /// <summary>
    /// 当前游戏阶段
    /// </summary>
    public static GameStage curGameStage;

    /// <summary>
    /// 平台模式（经平台SDK登录）
    /// </summary>
    public bool isPlatform = false;

    /// <summary>
    /// 开发模式
    /// </summary>
    public bool isDevelopmentPattern = false;

    /// <summary>
    /// 内部测试服
    /// </summary>
    public bool isInsideTest = false;

    /// <summary>
    /// 平台SDK已登录
    /// </summary>
    public bool HasPlatformLogin = false;

    /// <summary>
    /// Round-trip time of the last answered ping, in milliseconds; it is 0 until the first reply
    /// arrives.
    /// </summary>
    protected static long netDelayTime;
    /// <summary>
    /// Millisecond timestamp of the last ping sent. DateTime.Ticks counts 100-nanosecond units, so
    /// dividing by 10000 gives milliseconds.
    /// </summary>
    protected static long pingSendTime;

    /// <summary>
    /// 网络延迟（毫秒），每5秒测一次
    /// </summary>
    public long NetDelayTime
    {
        // Returns the last measurement. While disconnected no pings go out, so the value stays at
        // whatever the last reply gave.
        get { return netDelayTime; }
    }

    /// <summary>
    /// 创建登录相关的管理器（Awake中调用）
    /// </summary>
    void CreateLoginMngs()
    {
        // LoginMng must exist before OnLoginResult can store the platform account name in it.
        loginMng = LoginMng.CreateNew();
        loginNoticeMng = LoginNoticeMng.CreateNew();
        messageMng = MessageMng.CreateNew();
        msgLoackingMng = MsgLoackingMng.CreateNew();
        timeMng = TimeMng.CreateNew();
        soundMng = SoundMng.CreateNew();
        // Unregistering first keeps a single S2C_Ping registration for message 0xA1F0 if this
        // method runs more than once.
        MsgHander.UnRegist(0xA1F0, S2C_Ping);
        MsgHander.Regist(0xA1F0, S2C_Ping);
        // The method is invoked by its name as a string, so renaming AskNetDelay silently stops
        // the pings. The first call comes after 5 seconds, then one every 5 seconds.
        InvokeRepeating("AskNetDelay", 5f, 5f);
    }

    /// <summary>
    /// 换到_T阶段：新阶段挂到GameCenter上，当前阶段移除
    /// </summary>
    public T SwitchToStage<T>() where T : GameStage
    {
        // At the first switch there is no current stage, so nothing is destroyed.
        if (curGameStage != null)
        {
            // Destroy takes effect at the end of the frame, so the old stage still exists, though
            // no longer current, for the rest of this frame.
            Destroy(curGameStage);
        }
        // AddComponent runs the new stage's Awake at once, while curGameStage still points at the
        // old stage. The next line makes the new stage current.
        T stage = gameObject.AddComponent<T>();
        curGameStage = stage;
        return stage;
    }

    /// <summary>
    /// 第一个阶段：等配置加载完
    /// </summary>
    public void GoUpdateAsset()
    {
        // Added from Awake; every later stage replaces this one through SwitchToStage.
        SwitchToStage<UpdateAssetStage>();
    }

    /// <summary>
    /// 回到输入账号密码的登录阶段
    /// </summary>
    public void GoPassWord()
    {
        SwitchToStage<LoginStage>();
    }

    public void GoSelectChar()
    {
        // Like the other Go methods, this only swaps the stage component through SwitchToStage;
        // nothing else is reset here.
        SwitchToStage<CharacterSelectStage>();
    }

    public void GoCreateChar()
    {
        SwitchToStage<CharacterCreateStage>();
    }

    /// <summary>
    /// 平台SDK登录的结果（SDK按名字回调），空为未登录；否则是平台账号
    /// </summary>
    public void OnLoginResult(string _result)
    {
        // The SDK calls this by name, so it must keep its name and its single string parameter.
        // Example: null or "" gives HasPlatformLogin false and leaves Login_Name as it was; "abc"
        // gives true and sets Login_Name to "abc".
        HasPlatformLogin = !string.IsNullOrEmpty(_result);
        if (HasPlatformLogin)
        {
            loginMng.Login_Name = _result;
        }
    }

    void AskNetDelay()
    {
        // Skips the ping while disconnected, so pingSendTime keeps the time of the last ping
        // actually sent.
        if (IsConnected)
        {
            // On the same millisecond scale that S2C_Ping reads back.
            pingSendTime = DateTime.Now.Ticks / 10000;
            NetMsgMng.SendMsg(new pt_ping_a1f0());
        }
    }

    static void S2C_Ping(Pt _pt)
    {
        // Example: a ping sent at 1,000,000 ms with its reply handled at 1,000,120 ms gives a
        // netDelayTime of 120.
        netDelayTime = DateTime.Now.Ticks / 10000 - pingSendTime;
    }


    /// <summary>
    /// Nothing in this class assigns curMainPlayer or curMainPet.
    /// </summary>
    public static MainPlayer curMainPlayer;

    public static Pet curMainPet;

    public static MainPlayerMng mainPlayerMng;

    public static SceneMng sceneMng;

    public static CampMng campMng;

    public static AchievementMng achievementMng;

    public static PreviewManager previewManager;

    public static FlyShoesMng flyShoesMng;

    public static DartMng dartMng;

    public static PetMng petMng;

    public static LittleMapMng littleMapMng;

    public static ChangeLineMng changeLineMng;

    public static AbilityMng abilityMng;
    public static RebornMng rebornMng;

    public static CountDownMng countDownMng;

    /// <summary>
    /// 模型下载完成前的替身
    /// </summary>
    public GameObject dummyMobPrefab;

    /// <summary>
    /// 创建主角与场景相关的管理器（Awake中调用，在其他以主角为主的管理器之前）
    /// </summary>
    void CreateActorMngs()
    {
        // Created first, because CreatePlayerMngs later passes it to most player managers and
        // stores their links on it.
        mainPlayerMng = MainPlayerMng.CreateNew();
        sceneMng = SceneMng.CreateNew();
        campMng = CampMng.CreateNew();
        achievementMng = AchievementMng.CreateNew();
        previewManager = PreviewManager.CreateNew();
        // FlyShoesMng.CreateNew hands back the existing GameCenter.flyShoesMng when one is set, so
        // a repeated call keeps the same instance.
        flyShoesMng = FlyShoesMng.CreateNew();
        dartMng = DartMng.CreateNew();
        petMng = PetMng.CreateNew();
        littleMapMng = LittleMapMng.CreateNew();
        changeLineMng = ChangeLineMng.CreateNew();
        abilityMng = AbilityMng.CreateNew();
        rebornMng = RebornMng.CreateNew();
        countDownMng = CountDownMng.CreateNew();
    }

    /// <summary>
    /// 进入场景_sceneID：副本进副本阶段，其余进城市阶段
    /// </summary>
    public void GoPlayGame(int _sceneID)
    {
        // Example: a scene whose SceneRef has sort DUNGEONS gives DungeonStage. Any other sort, or
        // an id with no SceneRef (null), gives CityStage.
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(_sceneID);
        if (sceneRef != null && sceneRef.sort == SceneType.DUNGEONS)
        {
            SwitchToStage<DungeonStage>();
        }
        else
        {
            SwitchToStage<CityStage>();
        }
    }


    /// <summary>
    /// Stays null from Awake until CreatePlayerMngs runs CreateGuildMng.
    /// </summary>
    public static GuildMng guildMng;

    public static ChatMng chatMng;

    public static TeamMng teamMng;

    public static MyFriendMng myFriendMng;

    public static NewMyFriendMng newMyFriendMng;

    public static MailBoxMng mailBoxMng;

    public static RankingMng rankingMng;

    /// <summary>
    /// 创建社交相关的管理器（Awake中调用，在主角管理器之后）
    /// </summary>
    void CreateSocialMngs()
    {
        // None of these takes mainPlayerMng, so they are created once in Awake and
        // CreatePlayerMngs does not rebuild them.
        chatMng = ChatMng.CreateNew();
        teamMng = TeamMng.CreateNew();
        myFriendMng = MyFriendMng.CreateNew();
        newMyFriendMng = NewMyFriendMng.CreateNew();
        mailBoxMng = MailBoxMng.CreateNew();
        rankingMng = RankingMng.CreateNew();
    }

    /// <summary>
    /// 主角信息建好（进入游戏）时创建或重建公会管理器
    /// </summary>
    static void CreateGuildMng()
    {
        // Stores what GuildMng.CreateNew returns both here and on mainPlayerMng, replacing any
        // earlier guild manager on each call.
        guildMng = GuildMng.CreateNew(mainPlayerMng);
        mainPlayerMng.guildMng = guildMng;
    }


    /// <summary>
    /// inventoryMng, taskMng, skillMng, chapterMng, wildBossMng, storyDungeonMng, suitMng and
    /// mountMng stay null until CreatePlayerItemMngs runs. The rest of this group is set in Awake.
    /// </summary>
    public static InventoryMng inventoryMng;

    public static TaskMng taskMng;

    public static SkillMng skillMng;

    public static MallMng mallMng;

    public static GemMng gemMng;

    public static FashionMng fashionMng;

    public static AbyssBoxMng abyssBoxMng;

    public static DungeonMng dungeonMng;

    public static SettlementMng settlementMng;

    public static TrialFarmMng trialFarmMng;

    public static ToppkMng toppkMng;

    public static BoxingClubMng boxingClubMng;

    public static BattleFieldMng battleFieldMng;

    public static AbyssMng abyssMng;

    public static KingSquareMng kingSquareMng;

    public static CommonHeroEquipMng commonHeroEquipMng;

    public static ChapterMng chapterMng;

    public static WildBossMng wildBossMng;

    public static StoryDungeonMng storyDungeonMng;
    public static SuitMng suitMng;

    public static MountMng mountMng;

    public static ArtifactMng artifactMng;

    /// <summary>
    /// 创建物品、任务、副本相关的管理器（Awake中调用，在主角管理器之后）；背包和任务管理器读主角信息，
    /// 在主角信息建好时创建
    /// </summary>
    void CreateItemMngs()
    {
        dungeonMng = DungeonMng.CreateNew();
        settlementMng = SettlementMng.CreateNew();
        trialFarmMng = TrialFarmMng.CreateNew();
        toppkMng = ToppkMng.CreateNew();
        boxingClubMng = BoxingClubMng.CreateNew();
        battleFieldMng = BattleFieldMng.CreateNew();
        mallMng = MallMng.CreateNew();
        abyssBoxMng = AbyssBoxMng.CreateNew();
        abyssMng = AbyssMng.CreateNew();
        kingSquareMng = KingSquareMng.CreateNew();
        commonHeroEquipMng = CommonHeroEquipMng.CreateNew();
        gemMng = GemMng.CreateNew(ref gemMng);
        fashionMng = FashionMng.CreateNew();
        artifactMng = ArtifactMng.CreateNew();
    }

    /// <summary>
    /// 主角信息建好（进入游戏）时创建或重建背包和任务管理器，再是套装和坐骑管理器（坐骑读背包），及章节和野外BOSS管理器
    /// </summary>
    static void CreatePlayerItemMngs()
    {
        // Inventory and task managers are linked onto mainPlayerMng before the suit and mount
        // managers are created, since the mount manager reads the inventory.
        inventoryMng = InventoryMng.CreateNew(mainPlayerMng);
        mainPlayerMng.inventoryMng = inventoryMng;
        taskMng = TaskMng.CreateNew(mainPlayerMng);
        mainPlayerMng.taskMng = taskMng;
        // Removing first leaves one UpdateNewFunByTask subscription even when TaskMng.CreateNew
        // returns an instance that already has it.
        taskMng.updateSingleTask -= mainPlayerMng.UpdateNewFunByTask;
        taskMng.updateSingleTask += mainPlayerMng.UpdateNewFunByTask;
        skillMng = SkillMng.CreateNew(mainPlayerMng);
        // chapterMng and wildBossMng take no arguments, yet they are rebuilt here with each main
        // player.
        chapterMng = ChapterMng.CreateNew();
        wildBossMng = WildBossMng.CreateNew();
        storyDungeonMng = StoryDungeonMng.CreateNew(mainPlayerMng);
        suitMng = SuitMng.CreateNew(mainPlayerMng);
        mainPlayerMng.suitMng = suitMng;
        mountMng = MountMng.CreateNew(mainPlayerMng);
        mainPlayerMng.mountMng = mountMng;
    }


    public static RechargeRewardMng rechargeRewardMng;

    public static OpenServiceMng openServiceMng;

    public static SevenTargetMng sevenTargetMng;

    public static CommonRewardMng commonRewardMng;

    public static RandomChestMng randomChestMng;

    public static MoveSandMng moveSandMng;

    public static HeroExpeditionMng heroExpeditionMng;

    public static HeroKillerMng heroKillerMng;

    public static NewbieGuideMng newbieGuideMng;

    public static TreasureBookMng treasureBookMng;

    public static GMActivityMng gmActivityMng;

    public static StarReputationMng starReputationMng;

    public static EntourageMng entourageMng;

    public static RelicMng relicMng;

    public static SearchTreasureMng searchTreasureMng;

    public static SystemFindBackMng systemFindBackMng;

    public static DailyEventHelperMng dailyEventHelperMng;

    public static SystemSettingMng systemSettingMng;

    public static EioMng eioMng;
    public static RechargeMng rechargeMng;

    /// <summary>
    /// 创建活动相关的管理器（在物品管理器之后）；读主角信息的在主角信息建好时创建
    /// </summary>
    void CreateEventMngs()
    {
        // Created once in Awake; none of them takes mainPlayerMng.
        entourageMng = EntourageMng.CreateNew();
        starReputationMng = StarReputationMng.CreateNew();
        systemFindBackMng = SystemFindBackMng.CreateNew();
        systemSettingMng = SystemSettingMng.CreateNew();
        eioMng = EioMng.CreateNew();
        rechargeMng = RechargeMng.CreateNew();
    }

    /// <summary>
    /// 主角信息建好（进入游戏）时创建或重建读主角信息的活动管理器，和一创建就发请求的GM活动管理器（连上之前发的请求会丢）
    /// </summary>
    static void CreatePlayerEventMngs()
    {
        // Runs after CreatePlayerItemMngs, so inventoryMng and taskMng are already set on
        // mainPlayerMng when these are created.
        rechargeRewardMng = RechargeRewardMng.CreateNew(mainPlayerMng);
        openServiceMng = OpenServiceMng.CreateNew(mainPlayerMng);
        sevenTargetMng = SevenTargetMng.CreateNew(mainPlayerMng);
        commonRewardMng = CommonRewardMng.CreateNew(mainPlayerMng);
        randomChestMng = RandomChestMng.CreateNew(mainPlayerMng);
        moveSandMng = MoveSandMng.CreateNew(mainPlayerMng);
        heroExpeditionMng = HeroExpeditionMng.CreateNew(mainPlayerMng);
        // heroExpeditionMng is the only manager in this group linked back onto mainPlayerMng.
        mainPlayerMng.heroExpeditionMng = heroExpeditionMng;
        heroKillerMng = HeroKillerMng.CreateNew(mainPlayerMng);
        newbieGuideMng = NewbieGuideMng.CreateNew(mainPlayerMng);
        treasureBookMng = TreasureBookMng.CreateNew(mainPlayerMng);
        searchTreasureMng = SearchTreasureMng.CreateNew(mainPlayerMng);
        // Created here rather than in Awake because it sends requests as soon as it exists, and
        // requests sent before the connection is up are lost.
        gmActivityMng = GMActivityMng.CreateNew();
        dailyEventHelperMng = DailyEventHelperMng.CreateNew(mainPlayerMng);
        // relicMng takes no arguments but is still rebuilt with each main player.
        relicMng = RelicMng.CreateNew();
    }
}
