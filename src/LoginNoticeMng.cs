/*
 * The login notice: opens the notice window, then hands it the notice's text.
 */
using System;

public class LoginNoticeMng
{
    /// <summary>
    /// 公告内容更新
    /// </summary>
    public Action<string> OnNoticeUpdateEvent;

    public static LoginNoticeMng CreateNew()
    {
        if (GameCenter.loginNoticeMng == null)
        {
            return new LoginNoticeMng();
        }
        return GameCenter.loginNoticeMng;
    }

    /// <summary>
    /// 打开登录公告
    /// </summary>
    public void OpenLoginNotice(string _notice)
    {
        GameCenter.uIMng.GenGUI(GUIType.LOGINNOTICE, true);
        if (OnNoticeUpdateEvent != null)
        {
            OnNoticeUpdateEvent(_notice);
        }
    }
}
