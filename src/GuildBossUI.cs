/*
 * One boss of a guild team dungeon card: the wave it comes in and, once the guild has beaten that
 * many waves, the beaten marker.
 */
using UnityEngine;

public class GuildBossUI : MonoBehaviour
{
    /// <summary>
    /// 第几波
    /// </summary>
    public UILabel waveLab;
    /// <summary>
    /// 已击杀标记
    /// </summary>
    public GameObject killedObj;

    protected int bossID;

    /// <summary>
    /// _wave：该boss是第几波；_killedWaves：已击杀的波数
    /// </summary>
    public void SetData(int _bossID, int _wave, int _killedWaves)
    {
        bossID = _bossID;
        if (waveLab != null)
        {
            waveLab.text = _wave.ToString();
        }
        if (killedObj != null)
        {
            killedObj.SetActive(_wave <= _killedWaves);
        }
    }
}
