/*
 * The random properties of an equipment as rows of the view (name, value, lock toggle): AddProperty
 * fills a row a property and hides the rest; the locked rows' prop ids are what a recast keeps.
 * Turning a lock on or off tells OnProtectEvent (the recast window counts the lock fee).
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PropUIContainer : MonoBehaviour
{
    public GameObject[] rows;
    public UILabel[] propNames;
    public UILabel[] propValues;
    public UIToggle[] locks;

    /// <summary>
    /// 锁定改变
    /// </summary>
    public Action OnProtectEvent;

    protected List<PropSinger> propList = new List<PropSinger>();

    void Awake()
    {
        for (int i = 0; i < locks.Length; i++)
        {
            if (locks[i] != null)
            {
                EventDelegate.Add(locks[i].onChange, OnLockChange);
            }
        }
    }

    public void AddProperty(List<PropSinger> _list)
    {
        propList.Clear();
        propList.AddRange(_list);
        for (int i = 0; i < rows.Length; i++)
        {
            rows[i].SetActive(i < propList.Count);
            if (i >= propList.Count)
            {
                continue;
            }
            RandPropRef prop = ConfigMng.Instance.GetRandPropRef(propList[i].ReID);
            propNames[i].text = prop == null ? string.Empty : ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)prop.propType);
            propValues[i].text = propList[i].Value.ToString();
            if (i < locks.Length && locks[i] != null)
            {
                locks[i].gameObject.SetActive(propList[i].canLock);
                locks[i].value = propList[i].isLock;
            }
        }
    }

    /// <summary>
    /// 锁定的属性ID
    /// </summary>
    public List<int> GetHadLockProp()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < propList.Count && i < locks.Length; i++)
        {
            if (locks[i] != null && locks[i].gameObject.activeSelf && locks[i].value)
            {
                list.Add(propList[i].ReID);
            }
        }
        return list;
    }

    protected void OnLockChange()
    {
        if (OnProtectEvent != null)
        {
            OnProtectEvent();
        }
    }
}
