/*
 * Defines callback shapes and enumerations for the voice chat SDK. A generic one-argument callback
 * carries results, and YvCallBack receives a channel, a command id, a parser and a context as
 * unsigned integers. The enums give network state, speech recognition input and output languages,
 * log levels, friend requests and removal, blacklist actions and speech delivery modes.
 */
using UnityEngine;

namespace YunvaIM
{
    public delegate void Callback<T>(T arg1);

    public delegate void YvCallBack(CmdChannel type, uint cmdid, uint parser, uint context);

    /// <summary>
    /// 网络状态
    /// </summary>
    public enum YvNet
    {
        YvNetDisconnect = 0,
        YvNetConnect = 1,
    }

    /// <summary>
    /// 语音识别语言
    /// </summary>
    public enum Yvimspeech_language
    {
        im_speech_zn = 1,
        im_speech_ct = 2,
        im_speech_en = 3,
    }

    /// <summary>
    /// 日志等级
    /// </summary>
    public enum YvlogLevel
    {
        /// <summary>
        /// LOG_LEVEL_OFF is 0 and the zero default; the remaining levels rise in severity from
        /// DEBUG to ERROR.
        /// </summary>
        LOG_LEVEL_OFF = 0,
        LOG_LEVEL_DEBUG = 1,
        LOG_LEVEL_INFO = 2,
        LOG_LEVEL_ERROR = 3,
    }

    /// <summary>
    /// 好友请求确认
    /// </summary>
    public enum e_addfriend_affirm
    {
        af_refuse = 0,
        af_agree = 1,
        af_agree_add = 2,
    }

    public enum e_delfriend
    {
        df_exit_in_list = 0,
        df_remove_from_list = 1,
    }

    public enum e_oper_friend_act
    {
        /// <summary>
        /// Numbering starts at 3, so 0 through 2 name no member here.
        /// </summary>
        oper_add_blacklist = 3,
        oper_del_blacklist = 4,
    }

    /// <summary>
    /// 语音识别输出文字
    /// </summary>
    public enum yvimspeech_outlanguage
    {
        im_speechout_simplified = 0,
        im_speechout_traditional = 1,
    }

    public enum yvspeech
    {
        speech_file = 0,
        speech_file_and_url = 1,
        speech_url = 2,
        speech_live = 3,
    }
}
