/*
 * GameCenter's part for the welfare and event managers: recharge rewards, GM activities,
 * open-server events, seven-day targets, common rewards, chests, sand carrying, hero expeditions,
 * the newbie guide, the growth guide and star reputation, and the hero and relic managers they read.
 */
public partial class GameCenter
{
    public static RechargeRewardMng rechargeRewardMng;

    public static OpenServiceMng openServiceMng;

    public static SevenTargetMng sevenTargetMng;

    public static CommonRewardMng commonRewardMng;

    public static RandomChestMng randomChestMng;

    public static MoveSandMng moveSandMng;

    public static HeroExpeditionMng heroExpeditionMng;

    public static NewbieGuideMng newbieGuideMng;

    public static TreasureBookMng treasureBookMng;

    public static GMActivityMng gmActivityMng;

    public static StarReputationMng starReputationMng;

    public static EntourageMng entourageMng;

    public static RelicMng relicMng;

    /// <summary>
    /// 创建活动相关的管理器（mainPlayerMng、inventoryMng、taskMng创建之后调用）
    /// </summary>
    void CreateEventMngs()
    {
        entourageMng = EntourageMng.CreateNew();
        relicMng = RelicMng.CreateNew();
        rechargeRewardMng = RechargeRewardMng.CreateNew(mainPlayerMng);
        openServiceMng = OpenServiceMng.CreateNew(mainPlayerMng);
        sevenTargetMng = SevenTargetMng.CreateNew(mainPlayerMng);
        commonRewardMng = CommonRewardMng.CreateNew(mainPlayerMng);
        randomChestMng = RandomChestMng.CreateNew(mainPlayerMng);
        moveSandMng = MoveSandMng.CreateNew(mainPlayerMng);
        heroExpeditionMng = HeroExpeditionMng.CreateNew(mainPlayerMng);
        mainPlayerMng.heroExpeditionMng = heroExpeditionMng;
        newbieGuideMng = NewbieGuideMng.CreateNew(mainPlayerMng);
        treasureBookMng = TreasureBookMng.CreateNew(mainPlayerMng);
        gmActivityMng = GMActivityMng.CreateNew();
        starReputationMng = StarReputationMng.CreateNew();
    }
}
