/*
 * Error codes of the server's misc packets that the client shows as messages: each value is the id
 * of its text in ErrorCodeConfig.
 */
namespace com.net.MiscPacket
{
    public enum _ErrorCode
    {
        /// <summary>
        /// 确认更换军衔技能
        /// </summary>
        ERR_UPDATE_MILITARY_SKILL_SUCCESS = 611,
        /// <summary>
        /// 军衔等级不足，不能升级军衔技能
        /// </summary>
        ERR_UPDATE_MILITARY_SKILL_LEVELLIMIT = 612,
        /// <summary>
        /// 资源不足
        /// </summary>
        ERR_NOT_ENOUGH_RES = 613,
    }
}
