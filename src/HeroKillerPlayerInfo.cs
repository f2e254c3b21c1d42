/*
 * The player or one of their mercenaries in the hero challenge: head icon, level, fight value and
 * HP; alive while HP is above 0.
 */
using UnityEngine;

public class HeroKillerPlayerInfo
{
    public enum PlayerType
    {
        None,
        Master,
        Servant,
    }

    public enum PlayerState
    {
        Live,
        Dead,
    }

    public int id;
    public string headIcon = string.Empty;
    public int lv;
    public int fightValue;
    public int curHp;
    public int maxHp;
    public PlayerState playerState = PlayerState.Live;

    /// <summary>
    /// 等级或战力变化
    /// </summary>
    public void UpdatePlayerData(ActorBaseTag _tag, int _value)
    {
        if (_tag == ActorBaseTag.Level) lv = _value;
        else if (_tag == ActorBaseTag.FightValue) fightValue = _value;
    }

    public void UpdatePlayerMaxHp(int _maxHp)
    {
        maxHp = _maxHp;
    }

    public void UpdatePlayertCurHp(int _curHp, int _maxHp)
    {
        maxHp = _maxHp;
        UpdateServantCurHp(_curHp);
    }

    public void UpdateServantCurHp(int _curHp)
    {
        curHp = Mathf.Clamp(_curHp, 0, maxHp > 0 ? maxHp : _curHp);
        playerState = curHp > 0 ? PlayerState.Live : PlayerState.Dead;
    }
}
