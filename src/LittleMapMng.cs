/*
 * The little map's server switches: whether the share button is open (pt_facebook_state_b10d).
 */
using System;
using st.net.NetBase;

public class LittleMapMng
{
    /// <summary>
    /// 分享按钮是否开启（1开启）
    /// </summary>
    public int facebookIsOpen;
    public Action OnFacebookUpdate;

    /// <summary>
    /// The first call builds and registers a new instance; later calls unregister the existing
    /// instance's handler before registering it again, and reset facebookIsOpen to 0 until the
    /// server sends the state again.
    /// </summary>
    public static LittleMapMng CreateNew()
    {
        if (GameCenter.littleMapMng == null)
        {
            LittleMapMng res = new LittleMapMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.littleMapMng.UnRegist();
            GameCenter.littleMapMng.Init();
            return GameCenter.littleMapMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xB10D, S2C_FacebookState);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB10D, S2C_FacebookState);
        facebookIsOpen = 0;
    }

    /// <summary>
    /// A message of another type is dropped without firing the event; otherwise the state is stored
    /// as an int before listeners are told.
    /// </summary>
    protected void S2C_FacebookState(Pt _pt)
    {
        pt_facebook_state_b10d pt = _pt as pt_facebook_state_b10d;
        if (pt == null) return;
        facebookIsOpen = (int)pt.state;
        if (OnFacebookUpdate != null)
        {
            OnFacebookUpdate();
        }
    }
}
