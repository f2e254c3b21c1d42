/*
 * Fills one companion boss entry with its icon, name and gs from the monster table. When challenge
 * data is passed in, it also wires the entry's select and cancel buttons. Those buttons report the
 * matching fettersList entry to the owning window and swap which of the two buttons is visible.
 */
using UnityEngine;
using System;

public class NHeroFetterBossUI : MonoBehaviour {
    public UISprite icon;
    public UILabel name;
    public UILabel gsLab;
    public GameObject sureBtn;
    public GameObject cancelBtn;

    /// <summary>
    /// Called with null refData, it only fills the display and assigns no click handlers.
    /// </summary>
    public void SetData(int monsterId, int index, HeroDekaronRef refData, Action<HeroDekaronProp> _sure, Action<HeroDekaronProp> _cancel)
    {
        MonsterRef monsterRef = ConfigMng.Instance.GetMonsterRef(monsterId);
        if (monsterRef != null)
        {
            if (icon != null)
            {
                icon.spriteName = monsterRef.res;
            }

            if (name != null)
            {
                name.text = monsterRef.name;
            }

            if (gsLab != null)
            {
                gsLab.text = monsterRef.gs.ToString();
            }
        }

        if (refData != null)
        {
            if (sureBtn != null)
            {
                // Assigning onClick replaces any handler from an earlier SetData, and the closure
                // holds this call's index and refData.
                UIEventListener.Get(sureBtn.gameObject).onClick = delegate
                {
                    if (_sure != null)
                    {
                        _sure(refData.fettersList[index]);
                    }
                    sureBtn.SetActive(false);
                    cancelBtn.SetActive(true);
                };
            }

            if (cancelBtn != null)
            {
                UIEventListener.Get(cancelBtn.gameObject).onClick = delegate
                {
                    if (_cancel != null)
                    {
                        _cancel(refData.fettersList[index]);
                    }
                    sureBtn.SetActive(true);
                    cancelBtn.SetActive(false);
                };
            }
        }

    }
}
