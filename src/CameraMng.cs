/*
 * Holds the cameras the game reads: the UI camera under the UI root; the current scene's logic
 * map; and whether the main camera shows the scene gray (while the main player is dead).
 */
using UnityEngine;

public class CameraMng
{
    public Camera uiCamera;
    /// <summary>
    /// 当前场景的逻辑图（小地图的底图）
    /// </summary>
    public Texture2D curLogicMapTex2D;
    /// <summary>
    /// 主摄像机灰显
    /// </summary>
    public bool isMainCameraGray;

    public static CameraMng CreateNew(Camera _uiCamera)
    {
        CameraMng mng = new CameraMng();
        mng.uiCamera = _uiCamera;
        return mng;
    }

    public void MainCameraSetGray(bool _gray)
    {
        isMainCameraGray = _gray;
    }
}
