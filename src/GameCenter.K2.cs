/*
 * GameCenter's part for the player and the scene: the main player and its pet, the main player's
 * manager, the scene and its objects, and the managers of camps, achievements, previews, flying,
 * escorts, pets, the little map and lines; entering a scene switches to its play stage.
 */
using UnityEngine;

public partial class GameCenter
{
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

    /// <summary>
    /// 模型下载完成前的替身
    /// </summary>
    public GameObject dummyMobPrefab;

    /// <summary>
    /// 创建主角与场景相关的管理器（Awake中调用，在其他以主角为主的管理器之前）
    /// </summary>
    void CreateActorMngs()
    {
        mainPlayerMng = MainPlayerMng.CreateNew();
        sceneMng = SceneMng.CreateNew();
        campMng = CampMng.CreateNew();
        achievementMng = AchievementMng.CreateNew();
        previewManager = PreviewManager.CreateNew();
        flyShoesMng = FlyShoesMng.CreateNew();
        dartMng = DartMng.CreateNew();
        petMng = PetMng.CreateNew();
        littleMapMng = LittleMapMng.CreateNew();
        changeLineMng = ChangeLineMng.CreateNew();
    }

    /// <summary>
    /// 进入场景_sceneID：副本进副本阶段，其余进城市阶段
    /// </summary>
    public void GoPlayGame(int _sceneID)
    {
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
}
