/*
 * Passes the inventory's currently selected equipment to the attached PowerPot, calling Init in
 * Awake and again in Start.
 */
using UnityEngine;

public class Smelter : SubWnd
{
    public PowerPot powerPot;

    void Awake()
    {
        if (powerPot != null)
        {
            powerPot.Init(GameCenter.inventoryMng.CurSelectEquip);
        }
    }

    void Start()
    {
        if (powerPot != null)
        {
            powerPot.Init(GameCenter.inventoryMng.CurSelectEquip);
        }
    }

    void Update()
    {

    }
}
