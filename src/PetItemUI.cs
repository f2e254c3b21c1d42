/*
 * A pet's cell in the pet window: its icon and name, whether it is out or not got yet. Clicking
 * it (or the window sending OnClick) calls back with the clickable object, whose listener holds
 * the PetInfo as its parameter.
 */
using UnityEngine;

public class PetItemUI : MonoBehaviour
{
    public GameObject petObj;
    public UISpriteEx icon;
    public UILabel nameLab;
    /// <summary>
    /// 出战中
    /// </summary>
    public GameObject usingObj;
    /// <summary>
    /// 未获得
    /// </summary>
    public GameObject notGetObj;

    protected UIEventListener.VoidDelegate onClick;

    public void SetData(PetInfo _info, UIEventListener.VoidDelegate _onClick)
    {
        onClick = _onClick;
        UIEventListener.Get(petObj).parameter = _info;
        UIEventListener.Get(petObj).onClick = OnClick;
        bool got = _info.IsActive || _info.IsUsing;
        if (_info.PetRefData != null)
        {
            nameLab.text = "[b]" + _info.PetRefData.name;
            icon.spriteName = _info.PetRefData.icon;
        }
        icon.IsGray = got ? UISpriteEx.ColorGray.normal : UISpriteEx.ColorGray.Gray;
        usingObj.SetActive(_info.IsUsing);
        notGetObj.SetActive(!got);
    }

    public void OnClick(GameObject _obj)
    {
        if (onClick != null)
        {
            onClick(_obj);
        }
    }
}
