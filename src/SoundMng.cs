/*
 * Sound volume. Nothing plays here: the manager keeps the volume the game sets.
 */
public class SoundMng
{
    /// <summary>
    /// 全部声音的当前音量（0~1）
    /// </summary>
    public float CurAllVoiceValue = 1f;

    /// <summary>
    /// 系统设置里的音量（0~1）
    /// </summary>
    public float SystemVoiceValue = 1f;

    public static SoundMng CreateNew()
    {
        if (GameCenter.soundMng == null)
        {
            return new SoundMng();
        }
        return GameCenter.soundMng;
    }

    /// <summary>
    /// 设置全部声音的音量；_fade为渐变
    /// </summary>
    public void SetCurAllVoiceValue(float _value, bool _fade)
    {
        CurAllVoiceValue = _value;
    }

    /// <summary>
    /// 按系统设置的音量设置全部声音：_rate倍的设置音量
    /// </summary>
    public void SetCurAllVoiceValueAlongSystemSetting(float _rate, bool _fade)
    {
        CurAllVoiceValue = _rate * SystemVoiceValue;
    }
}
