/*
 * Login stage: opens the login window and asks the web service for the server list, one page at a
 * time; the answer's text goes to the login manager's OnServerListEvent.
 */
using System.Collections;
using UnityEngine;

public class LoginStage : GameStage
{
    void Start()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.LOGIN);
        GetServerInfo(GameCenter.loginMng.CurServerPage);
    }

    void OnDestroy()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.LOGIN);
    }

    /// <summary>
    /// 请求服务器列表的第_page页
    /// </summary>
    public void GetServerInfo(int _page)
    {
        StartCoroutine(AskServerList(_page));
    }

    protected IEnumerator AskServerList(int _page)
    {
        WWW _www = new WWW("http://uc.example/rpc/handle?Act=ServerList&GameID=14&Page=" + _page);
        yield return _www;
        if (GameCenter.loginMng.OnServerListEvent != null)
        {
            GameCenter.loginMng.OnServerListEvent(_www.text);
        }
    }
}
