/*
 * One outfit set in the fitting room's list: its name; a click shows the set (the callback given
 * with its row).
 */
using System;
using UnityEngine;

public class SuitItem : MonoBehaviour
{
    public UILabel suitName;

    /// <summary>
    /// 套装的时装ID（预览用）
    /// </summary>
    public int configID;

    protected DressSuitRef refData;
    protected Action<DressSuitRef> onSelect;

    /// <summary>
    /// 在_parent下创建第_prefab种样式的套装条
    /// </summary>
    public static SuitItem CreateNew(Transform _parent, int _prefab)
    {
        GameObject obj = UIUtil.CreateGameObject(_parent.gameObject, exResources.GetResource(ResourceType.GUI, "Fitting_room/Single_suit" + _prefab) as GameObject);
        obj.SetActive(true);
        return obj.GetComponent<SuitItem>();
    }

    public void SetData(DressSuitRef _ref, Action<DressSuitRef> _onSelect)
    {
        refData = _ref;
        onSelect = _onSelect;
        configID = _ref.dressId;
        suitName.text = "[b]" + _ref.dressName;
    }

    void OnClick()
    {
        if (onSelect != null)
        {
            onSelect(refData);
        }
    }
}
