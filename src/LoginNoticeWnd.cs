/*
 * Shows the login notice as a non-exclusive TIP-layer popup. While the window is bound, the notice
 * manager's update event feeds ShowNotice, and the close button releases the window through the UI
 * manager.
 */
using System;
using UnityEngine;

public class LoginNoticeWnd : GUIBase
{
    public UILabel contentLabel;
    public UIButton closeBtn;


    void Awake()
    {
        this.mutualExclusion = false;
        this.Layer = GUIZLayer.TIP;
        if (this.closeBtn != null)
        {
            UIEventListener.Get(this.closeBtn.gameObject).onClick = OnClickClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.loginNoticeMng.OnNoticeUpdateEvent += ShowNotice;
        }
        else
        {
            GameCenter.loginNoticeMng.OnNoticeUpdateEvent -= ShowNotice;
        }
    }

    public void OnClickClose(GameObject _go)
    {
        // Closing releases the GUI instead of only hiding it.
        GameCenter.uIMng.ReleaseGUI(GUIType.LOGINNOTICE);
    }

    public void ShowNotice(string notice)
    {
        if (this.contentLabel != null)
        {
            this.contentLabel.text = string.Empty;
            // Turns the two-character text backslash-n into real line breaks, so notices can carry
            // line breaks in escaped form.
            this.contentLabel.text = notice.Replace("\\n", "\n");
        }
    }

}
