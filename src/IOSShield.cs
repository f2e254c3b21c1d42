/*
 * Static switches that other code asks whether to hide the CDK reward screen, WeChat login or one
 * compensation NPC. The first two return CurPlaformNeedShield. The NPC check needs
 * CurPlaformNeedShieldNpc and a match with npcID. As written, both platform checks return false,
 * so all three public checks return false.
 */
using System;

public class IOSShield
{
    /// 当前屏蔽的IP
    protected static string testIPOne = "203.0.113.10";
    /// <summary>
    /// The only NPC id that ChargeReturnRewardNpcIsShield can report as hidden.
    /// </summary>
    protected static int npcID = 520017;
    /// <summary>
    /// cdk领取奖励界面
    /// </summary>
    /// <returns>false为不屏蔽  true为屏蔽</returns>
    public static bool CDKRewardIsShield()
    {
        bool result = false;
        result = CurPlaformNeedShield();
        return result;
    }
    /// <summary>
    /// 维护结束补偿界面
    /// </summary>
    /// <param name="_npcID">npcID</param>
    /// <returns>false为不屏蔽  true为屏蔽</returns>
    public static bool ChargeReturnRewardNpcIsShield(int _npcID)
    {
        bool result = false;
        // Both conditions must hold: the platform flag and an exact match of the id.
        result = CurPlaformNeedShieldNpc() && _npcID == npcID;
        return result;
    }
    /// <summary>
    /// 微信登录
    /// </summary>
    /// <returns>false为不屏蔽  true为屏蔽</returns>
    public static bool WeiXinIsShield()
    {
        bool result = false;
        result = CurPlaformNeedShield();
        return result;
    }

    /// <summary>
    /// 当前Ip需要屏蔽、
    /// </summary>
    /// <returns>false为不屏蔽  true为屏蔽</returns>
    protected static bool CurIpNeedShield()
    {
        bool result = false;
        string IPstring = (string)GameCenter.loginMng.Quaue_IP;
        result = !string.IsNullOrEmpty(IPstring) && string.Equals(testIPOne, IPstring);
        return result;
    }
    protected static bool CurPlaformNeedShield()
    {
        bool result = false;
        result = false;
        return result;
    }
    protected static bool CurPlaformNeedShieldNpc()
    {
        bool result = false;
        return result;
    }
}
