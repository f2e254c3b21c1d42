/*
 * A hero slot of an expedition task: empty, or the chosen hero's head and level; clicking it calls
 * back with its hero (null when empty) and its position among the slots.
 */
using System;
using UnityEngine;

public class HeroNeedItem : MonoBehaviour
{
    /// <summary>
    /// 第几个位置（0起）
    /// </summary>
    public int position;
    public UISprite headIcon;
    public UILabel lvLab;
    public GameObject emptyObj;

    public void SetData(HeroExpeditionSingle _data, Action<HeroExpeditionSingle, int> _callback)
    {
        emptyObj.SetActive(_data == null);
        headIcon.gameObject.SetActive(_data != null);
        lvLab.gameObject.SetActive(_data != null);
        if (_data != null)
        {
            EntourageRef cfg = ConfigMng.Instance.GetEntourageRef(_data.heroID);
            headIcon.spriteName = cfg == null ? string.Empty : cfg.headIcon;
            lvLab.text = "[b]" + _data.heroLevel;
        }
        UIEventListener.Get(gameObject).onClick = delegate(GameObject _obj)
        {
            if (_callback != null)
            {
                _callback(_data, position);
            }
        };
    }
}
