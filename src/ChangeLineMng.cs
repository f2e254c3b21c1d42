/*
 * The line (copy of the scene) the main player is on, as the server tells it (pt_line_info_b10e).
 */
using System;
using st.net.NetBase;

public class ChangeLineMng
{
    /// <summary>
    /// The line from the last 0xB10E message; it is 0 before any message arrives and again after
    /// UnRegist.
    /// </summary>
    protected int curLine;
    public Action OnLineInfoUpdate;

    /// <summary>
    /// When GameCenter already holds an instance, it is reused. Calling UnRegist before Init stops
    /// the handler from being registered twice and resets the line to 0.
    /// </summary>
    public static ChangeLineMng CreateNew()
    {
        if (GameCenter.changeLineMng == null)
        {
            ChangeLineMng res = new ChangeLineMng();
            res.Init();
            return res;
        }
        else
        {
            GameCenter.changeLineMng.UnRegist();
            GameCenter.changeLineMng.Init();
            return GameCenter.changeLineMng;
        }
    }

    protected void Init()
    {
        MsgHander.Regist(0xB10E, S2C_LineInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xB10E, S2C_LineInfo);
        curLine = 0;
    }

    /// <summary>
    /// 主角所在的线
    /// </summary>
    public int GotCurMainPlayerLocalLine()
    {
        return curLine;
    }

    /// <summary>
    /// 请求主角所在的线
    /// </summary>
    public void C2S_RequestLineDate()
    {
        // Sends an AskLineInfo action; curLine changes only when S2C_LineInfo later handles a
        // 0xB10E message.
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)MsgAcitonType.AskLineInfo;
        NetMsgMng.SendMsg(msg);
    }

    protected void S2C_LineInfo(Pt _pt)
    {
        pt_line_info_b10e pt = _pt as pt_line_info_b10e;
        // A message of another type is ignored, and neither curLine nor OnLineInfoUpdate is
        // touched.
        if (pt == null) return;
        curLine = (int)pt.line;
        if (OnLineInfoUpdate != null)
        {
            OnLineInfoUpdate();
        }
    }
}
