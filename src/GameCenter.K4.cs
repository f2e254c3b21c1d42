/*
 * GameCenter's part for items, tasks and instances: bag and equipment, tasks, dungeons and their
 * settlement, trials, the ranked arena, and the abyss, king square and hero-equipment welfare
 * managers the HUD reads.
 */
public partial class GameCenter
{
    public static InventoryMng inventoryMng;

    public static TaskMng taskMng;

    public static DungeonMng dungeonMng;

    public static SettlementMng settlementMng;

    public static TrialFarmMng trialFarmMng;

    public static ToppkMng toppkMng;

    public static AbyssMng abyssMng;

    public static KingSquareMng kingSquareMng;

    public static CommonHeroEquipMng commonHeroEquipMng;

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
        abyssMng = AbyssMng.CreateNew();
        kingSquareMng = KingSquareMng.CreateNew();
        commonHeroEquipMng = CommonHeroEquipMng.CreateNew();
        MainPlayerMng.OnCreateNew -= CreatePlayerItemMngs;
        MainPlayerMng.OnCreateNew += CreatePlayerItemMngs;
    }

    /// <summary>
    /// 主角信息建好（进入游戏）时创建或重建背包和任务管理器
    /// </summary>
    static void CreatePlayerItemMngs()
    {
        inventoryMng = InventoryMng.CreateNew(mainPlayerMng);
        mainPlayerMng.inventoryMng = inventoryMng;
        taskMng = TaskMng.CreateNew(mainPlayerMng);
        mainPlayerMng.taskMng = taskMng;
    }
}
