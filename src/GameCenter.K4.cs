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
    /// 创建物品、任务、副本相关的管理器（mainPlayerMng创建之后、活动管理器之前调用）
    /// </summary>
    void CreateItemMngs()
    {
        inventoryMng = InventoryMng.CreateNew(mainPlayerMng);
        mainPlayerMng.inventoryMng = inventoryMng;
        taskMng = TaskMng.CreateNew(mainPlayerMng);
        mainPlayerMng.taskMng = taskMng;
        dungeonMng = DungeonMng.CreateNew();
        settlementMng = SettlementMng.CreateNew();
        trialFarmMng = TrialFarmMng.CreateNew();
        toppkMng = ToppkMng.CreateNew();
        abyssMng = AbyssMng.CreateNew();
        kingSquareMng = KingSquareMng.CreateNew();
        commonHeroEquipMng = CommonHeroEquipMng.CreateNew();
    }
}
