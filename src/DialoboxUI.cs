/*
 * Keeps an NPC target and a text input for a dialog box. Enabling it empties the input. The click
 * handler switches the UI manager to no window when the input is exactly 20 characters, and
 * otherwise queues client message 33.
 */
using UnityEngine;

/// <summary>
/// 神秘师傅对话框
/// </summary>
public class DialoboxUI : MonoBehaviour
{
    public UIInput input;
    public UITexture actorModel;

    protected NPCInfo curTarget;

    public NPCInfo CurTarget
    {
        get { return curTarget; }
        set
        {
            // A null assignment is ignored, so the last non-null target is kept.
            if (value != null)
            {
                curTarget = value;
            }
        }
    }

    private void OnEnable()
    {
        input.value = string.Empty;
    }

    private void OnclickButton()
    {
        if (input.value.Length == 20)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        }
        else
        {
            //打开弹窗显示
            MessageST messageST = new MessageST();
            messageST.messID = 33;
            GameCenter.messageMng.AddClientMsg(messageST);
        }
    }

}
