/*
 * One clickable backpack item in the forge window's recommendation list.
 */
using UnityEngine;

public class RecommendEquipment : MonoBehaviour
{
    public int instanceID;
    public EquipmentInfo curInfo;
    public void Fill(EquipmentInfo info)
    {
        this.instanceID = info.InstanceID;
        this.curInfo = info;
        this.GetComponent<ItemUI>().JustFillInfo(info, false);
    }
    /// <summary>
    /// The prefab must carry this component; SetParent with false keeps the parent's local layout.
    /// </summary>
    public static RecommendEquipment Create(Transform parent)
    {
        GameObject obj = Instantiate(exResources.GetResource(ResourceType.GUI, "Artifact/Item_icon") as GameObject) as GameObject;
        obj.transform.SetParent(parent, false);
        return obj.GetComponent<RecommendEquipment>();
    }


}
