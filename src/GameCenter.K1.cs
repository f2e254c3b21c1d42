/*
 * GameCenter's part for the start and the login: the login managers, the settings the login reads,
 * the stages (one at a time on this object) and the measured net delay.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public partial class GameCenter
{
    public static LoginMng loginMng;

    public static LoginNoticeMng loginNoticeMng;

    public static MessageMng messageMng;

    public static MsgLoackingMng msgLoackingMng;

    public static TimeMng timeMng;

    public static SoundMng soundMng;

    /// <summary>
    /// 当前游戏阶段
    /// </summary>
    public static GameStage curGameStage;

    /// <summary>
    /// 平台模式（经平台SDK登录）
    /// </summary>
    public bool isPlatform = false;

    /// <summary>
    /// 开发模式
    /// </summary>
    public bool isDevelopmentPattern = false;

    /// <summary>
    /// 内部测试服
    /// </summary>
    public bool isInsideTest = false;

    /// <summary>
    /// 平台SDK已登录
    /// </summary>
    public bool HasPlatformLogin = false;

    protected static long netDelayTime;
    protected static long pingSendTime;

    /// <summary>
    /// 网络延迟（毫秒），每5秒测一次
    /// </summary>
    public long NetDelayTime
    {
        get { return netDelayTime; }
    }

    /// <summary>
    /// 创建登录相关的管理器（Awake中调用）
    /// </summary>
    void CreateLoginMngs()
    {
        loginMng = LoginMng.CreateNew();
        loginNoticeMng = LoginNoticeMng.CreateNew();
        messageMng = MessageMng.CreateNew();
        msgLoackingMng = MsgLoackingMng.CreateNew();
        timeMng = TimeMng.CreateNew();
        soundMng = SoundMng.CreateNew();
        MsgHander.UnRegist(0xA1F0, S2C_Ping);
        MsgHander.Regist(0xA1F0, S2C_Ping);
        InvokeRepeating("AskNetDelay", 5f, 5f);
    }

    /// <summary>
    /// 换到_T阶段：新阶段挂到GameCenter上，当前阶段移除
    /// </summary>
    public T SwitchToStage<T>() where T : GameStage
    {
        if (curGameStage != null)
        {
            Destroy(curGameStage);
        }
        T stage = gameObject.AddComponent<T>();
        curGameStage = stage;
        return stage;
    }

    /// <summary>
    /// 第一个阶段：等配置加载完
    /// </summary>
    public void GoUpdateAsset()
    {
        SwitchToStage<UpdateAssetStage>();
    }

    /// <summary>
    /// 回到输入账号密码的登录阶段
    /// </summary>
    public void GoPassWord()
    {
        SwitchToStage<LoginStage>();
    }

    public void GoSelectChar()
    {
        SwitchToStage<CharacterSelectStage>();
    }

    public void GoCreateChar()
    {
        SwitchToStage<CharacterCreateStage>();
    }

    /// <summary>
    /// 平台SDK登录的结果（SDK按名字回调），空为未登录；否则是平台账号
    /// </summary>
    public void OnLoginResult(string _result)
    {
        HasPlatformLogin = !string.IsNullOrEmpty(_result);
        if (HasPlatformLogin)
        {
            loginMng.Login_Name = _result;
        }
    }

    void AskNetDelay()
    {
        if (IsConnected)
        {
            pingSendTime = DateTime.Now.Ticks / 10000;
            NetMsgMng.SendMsg(new pt_ping_a1f0());
        }
    }

    static void S2C_Ping(Pt _pt)
    {
        netDelayTime = DateTime.Now.Ticks / 10000 - pingSendTime;
    }
}
