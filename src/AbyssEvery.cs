/*
 * Drives one row in the zone list. Show copies a zone's icon, name, monster level and map into the
 * row. Clicking the row's check button makes that zone current in the zone manager and asks
 * subscribers to redraw its difficulty and drops.
 */
using UnityEngine;

public class AbyssEvery : MonoBehaviour {

    public UISprite iconName;
    public UILabel nameLabel;
    public UILabel level;
    public UILabel type;
    public GameObject checkeBtn;
    public AbyssConfigRef info;
    public GameObject check;

	void Awake()
    {
        if (checkeBtn != null)
        {
            UIEventListener.Get(checkeBtn).onClick = thisAbyss;
        }
    }

    void thisAbyss(GameObject go)
    {
        GameCenter.abyssMng.CurInfo = info;
        // The event is null when nothing is subscribed; AbyssWnd subscribes to it only while it is
        // bound.
        if (GameCenter.abyssMng.AbyssStarAndItems != null)
        {
            GameCenter.abyssMng.AbyssStarAndItems(info);   
        }
    }

    public void Show(AbyssConfigRef _info, int index)
    {
        iconName.spriteName = _info.icon;
        nameLabel.text = _info.name;
        level.text = _info.monlv;
        type.text = _info.map;
        info = _info;
    }

}
