/*
 * The message window: the latest client message's text; for a message with callbacks, confirm
 * calls the first and cancel the second, and either closes the window; a message without any is
 * closed by confirm.
 */
using UnityEngine;

public class MessageWnd : GUIBase
{
    public UILabel content;
    public GameObject okBtn;
    public GameObject cancelBtn;

    protected MessageST curMessage;

    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TIP;
        UIEventListener.Get(okBtn).onClick = OnClickOk;
        UIEventListener.Get(cancelBtn).onClick = OnClickCancel;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        curMessage = GameCenter.messageMng.messageList[GameCenter.messageMng.messageList.Count - 1];
        content.text = curMessage.text;
        cancelBtn.SetActive(curMessage.delArr.Length > 0);
    }

    protected void OnClickOk(GameObject _obj)
    {
        Answer(0);
    }

    protected void OnClickCancel(GameObject _obj)
    {
        Answer(1);
    }

    protected void Answer(int _index)
    {
        MessageST mess = curMessage;
        CloseUI();
        if (_index < mess.delArr.Length && mess.delArr[_index] != null)
        {
            mess.delArr[_index](null);
        }
    }
}
