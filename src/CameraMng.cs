/*
 * Holds the cameras the game reads: the UI camera under the UI root.
 */
using UnityEngine;

public class CameraMng
{
    public Camera uiCamera;

    public static CameraMng CreateNew(Camera _uiCamera)
    {
        CameraMng mng = new CameraMng();
        mng.uiCamera = _uiCamera;
        return mng;
    }
}
