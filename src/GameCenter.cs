/*
 * The game's root object: holds the managers every part reaches through its static fields, loads
 * the config tables at start and ends the program.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public partial class GameCenter : MonoBehaviour
{
    public static GameCenter instance;

    public static UIMng uIMng;

    public static CameraMng cameraMng;

    /// <summary>
    /// 与服务器的连接状态变化
    /// </summary>
    public static event Action<bool> OnConnectStateChange;

    public bool IsConnected
    {
        get { return NetMsgMng.IsConnected; }
    }

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        uIMng = GameObject.Find("UIRoot").GetComponent<UIMng>();
        cameraMng = CameraMng.CreateNew(uIMng.uIRoot.GetComponentInChildren<Camera>());
        NetMsgMng.OnConnectStateChange -= ConnectStateChange;
        NetMsgMng.OnConnectStateChange += ConnectStateChange;
        LoadConfig();
    }

    private void Update()
    {
        NetMsgMng.Update();
    }

    private static void ConnectStateChange(bool _isConnect)
    {
        if (OnConnectStateChange != null) OnConnectStateChange(_isConnect);
    }

    /// <summary>
    /// 加载全部配置表，ConfigMng.Instance.Pendings归零时加载完毕
    /// </summary>
    private void LoadConfig()
    {
        ConfigMng config = ConfigMng.Instance;
        config.InitActivereMinderRefTable();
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
        Application.Quit();
    }
}
