/*
 * Holds the cameras the game reads: the UI camera under the UI root, the preview camera that
 * draws models into UI textures (made here); the current scene's logic map; what the scene camera
 * frames (the main player, or an npc in talk with its offset); and whether the main camera shows
 * the scene gray (while the main player is dead).
 */
using UnityEngine;

public class CameraMng
{
    public Camera uiCamera;
    /// <summary>
    /// 预览模型的摄像机
    /// </summary>
    public Camera previewCamera;
    /// <summary>
    /// 当前场景的逻辑图（小地图的底图）
    /// </summary>
    public Texture2D curLogicMapTex2D;
    /// <summary>
    /// 场景相机对准的对象，及对NPC时的偏移（x, y, 距离）
    /// </summary>
    public Transform focusTarget;
    public Vector3 focusOffset;
    /// <summary>
    /// 主摄像机灰显
    /// </summary>
    public bool isMainCameraGray;

    public static CameraMng CreateNew(Camera _uiCamera)
    {
        CameraMng mng = new CameraMng();
        mng.uiCamera = _uiCamera;
        GameObject preview = new GameObject("PreviewCamera");
        UnityEngine.Object.DontDestroyOnLoad(preview);
        mng.previewCamera = preview.AddComponent<Camera>();
        return mng;
    }

    /// <summary>
    /// 相机在_time秒内转向NPC
    /// </summary>
    public void FocusOn(NPC _npc, float _x, float _y, float _distance, float _time)
    {
        focusTarget = _npc.transform;
        focusOffset = new Vector3(_x, _y, _distance);
    }

    /// <summary>
    /// 相机在_time秒内回到主角
    /// </summary>
    public void FocusOn(MainPlayer _player, float _time)
    {
        focusTarget = _player == null ? null : _player.transform;
        focusOffset = Vector3.zero;
    }

    /// <summary>
    /// 主摄像机灰显（主角死亡时）
    /// </summary>
    public void MainCameraSetGray(bool _gray)
    {
        isMainCameraGray = _gray;
    }
}
