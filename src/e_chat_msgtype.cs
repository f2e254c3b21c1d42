/*
 * Chat message kinds; image is 0, so an unset value reads as an image rather than text.
 */
using UnityEngine;

/// <summary>
/// 聊天消息类型
/// </summary>
public enum e_chat_msgtype
{
    chat_msgtype_image = 0,     ///<图片
    chat_msgtype_audio = 1,     ///<语音
    chat_msgtype_text = 2,      ///<文字
}
