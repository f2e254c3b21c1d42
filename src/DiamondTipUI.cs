/*
 * Shows one gem socket: the gem's picture, name and level when filled, or a lock when empty.
 */
using UnityEngine;

public class DiamondTipUI : MonoBehaviour 
{
    public UISprite diamondSprite;
    public UILabel diamondName;
    public UILabel diamondLv;
    public GameObject openObj;
    public GameObject lockObj;

    void Awake()
    {
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh(DiamondServerData _data)
    {
        // A null gem shows only the lock; a gem without local data logs an error but still shows
        // its level, prefixed with NGUI's bold markup.
        openObj.SetActive(_data != null);
        lockObj.SetActive(_data == null);
        if (_data == null)
        {
            return;
        }
        if (_data.LocalData != null)
        {
            diamondSprite.spriteName = _data.LocalData.picture;
            diamondName.text = _data.LocalData.diamonName;
        }
        else
        {
            Debug.LogError("_data.LocalData=null");
        }
        diamondLv.text = "[b]" + _data.Lv.ToString();
    }
}
