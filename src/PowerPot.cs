/*
 * The furnaces panel of the smelter: a PowePotUI made from the template for each furnace of
 * FurnConfig, filled for the chosen equipment and redrawn when the server sends the furnaces.
 */
using System.Collections.Generic;
using UnityEngine;

public class PowerPot : MonoBehaviour
{
    public PowePotUI potTemplate;
    public UIGrid grid;

    protected EquipmentInfo curEquip;
    protected Dictionary<int, PowePotUI> pots = new Dictionary<int, PowePotUI>();

    void OnEnable()
    {
        GameCenter.inventoryMng.OpenPowerPotEvent += Refresh;
    }

    void OnDisable()
    {
        GameCenter.inventoryMng.OpenPowerPotEvent -= Refresh;
    }

    public void Init(EquipmentInfo _equip)
    {
        curEquip = _equip;
        Refresh();
    }

    protected void Refresh()
    {
        if (curEquip == null)
        {
            return;
        }
        FDictionary furns = ConfigMng.Instance.GetPowerFurnRefTable();
        foreach (PowerFurnRef furn in furns.Values)
        {
            if (!pots.ContainsKey(furn.id))
            {
                GameObject obj = Instantiate(potTemplate.gameObject) as GameObject;
                obj.transform.parent = grid.transform;
                obj.transform.localScale = Vector3.one;
                obj.SetActive(true);
                pots[furn.id] = obj.GetComponent<PowePotUI>();
            }
            pots[furn.id].Init(new PowePotUIInfo(furn, GameCenter.inventoryMng.CurPowerPotInfo.GetPowerPotLev(furn.id)), curEquip);
        }
        grid.Reposition();
    }
}
