/*
 * Holds the cameras the game reads: the UI camera under the UI root, the preview camera that
 * draws models into UI textures (made here); and the current scene's logic map.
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

    public static CameraMng CreateNew(Camera _uiCamera)
    {
        CameraMng mng = new CameraMng();
        mng.uiCamera = _uiCamera;
        GameObject preview = new GameObject("PreviewCamera");
        UnityEngine.Object.DontDestroyOnLoad(preview);
        mng.previewCamera = preview.AddComponent<Camera>();
        return mng;
    }
}
