/*
 * Shows one hero-killer player as a head icon and level, with the icon grayed unless the player's
 * state is Live.
 */
using UnityEngine;

public class HeroKillerMercenaryItem : MonoBehaviour {

    public UISpriteEx icon;
    public UILabel lv;
    public UIToggle toggle;

    protected HeroKillerPlayerInfo curInfo;

	void Awake ()
    {
	
	}
	
	void OnEnable ()
    {
        
	}

    void OnDisable()
    {
        
    }

    public void Refresh(HeroKillerPlayerInfo _info)
    {
        // Kept so GetCurInfo can return the entry this item shows.
        curInfo = _info;
        icon.spriteName = _info.headIcon;
        icon.IsGray =(_info.playerState== HeroKillerPlayerInfo.PlayerState.Live? UISpriteEx.ColorGray.normal: UISpriteEx.ColorGray.Gray);
        lv.text = _info.lv.ToString();
        
    }

    public HeroKillerPlayerInfo GetCurInfo()
    {
        return curInfo;
    }
}
