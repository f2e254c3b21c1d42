/*
 * The count of the player's mails not read yet, as the server sends it; the mini map shows it.
 */
using System;
using st.net.NetBase;

public class MailBoxMng
{
    protected int mailIsNotReadNum = 0;

    /// <summary>
    /// 未读邮件数变化
    /// </summary>
    public Action ContainerMailIsnotRewardEvent;

    /// <summary>
    /// On a second call the existing instance takes its handler off, and Init puts it back and sets
    /// the unread count to 0 until the server sends 0xD2A0 again.
    /// </summary>
    public static MailBoxMng CreateNew()
    {
        if (GameCenter.mailBoxMng == null)
        {
            MailBoxMng mng = new MailBoxMng();
            mng.Init();
            return mng;
        }
        else
        {
            GameCenter.mailBoxMng.UnRegist();
            GameCenter.mailBoxMng.Init();
            return GameCenter.mailBoxMng;
        }
    }

    protected void Init()
    {
        mailIsNotReadNum = 0;
        MsgHander.Regist(0xD2A0, S2C_MailNotRead);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD2A0, S2C_MailNotRead);
    }

    public int MailIsNotReadNum
    {
        get { return mailIsNotReadNum; }
    }

    /// <summary>
    /// A message of another type is dropped without firing the event; otherwise the count is
    /// replaced, not added to, and listeners read it through MailIsNotReadNum.
    /// </summary>
    protected void S2C_MailNotRead(Pt _pt)
    {
        pt_mail_not_read_d2a0 info = _pt as pt_mail_not_read_d2a0;
        if (info != null)
        {
            mailIsNotReadNum = (int)info.num;
            if (ContainerMailIsnotRewardEvent != null)
            {
                ContainerMailIsnotRewardEvent();
            }
        }
    }
}
