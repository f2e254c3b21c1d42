/*
 * The game's root object: holds the managers every part reaches through its static fields, loads
 * the config tables at start and ends the program.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour
{
    public static GameCenter instance;

    public static UIMng uIMng;

    public static CameraMng cameraMng;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        uIMng = FindObjectOfType<UIMng>();
        cameraMng = CameraMng.CreateNew(uIMng.uIRoot.GetComponentInChildren<Camera>());
    }

    /// <summary>
    /// 退出游戏
    /// </summary>
    public void GameExit()
    {
        Application.Quit();
    }
}
