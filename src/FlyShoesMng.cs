/*
 * Flying to a scene (fly shoes, fly points): asks the server, which answers by loading the scene.
 */
using st.net.NetBase;

public class FlyShoesMng
{
    public static FlyShoesMng CreateNew()
    {
        if (GameCenter.flyShoesMng == null)
        {
            return new FlyShoesMng();
        }
        return GameCenter.flyShoesMng;
    }

    public void C2S_AskFlyToScene(int _sceneID)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)MsgAcitonType.FlyToScene;
        msg.data = (ulong)_sceneID;
        NetMsgMng.SendMsg(msg);
    }
}
