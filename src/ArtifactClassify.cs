/*
 * A level range in the artifact forge's list: its title, clicked, opens or closes the range's
 * artifacts (a toggle each, showing the artifact's name); clicking an artifact picks it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ArtifactClassify : MonoBehaviour
{
    public UILabel title;
    /// <summary>
    /// 本等级段的神器列表
    /// </summary>
    public UIGrid son;
    /// <summary>
    /// 神器的模板
    /// </summary>
    public GameObject artifactItem;
    /// <summary>
    /// 神器（熔铸表ID）
    /// </summary>
    public Dictionary<int, GameObject> artifactDic = new Dictionary<int, GameObject>();

    protected System.Action<ArtiFactForgRef> onChose;

    public static ArtifactClassify Create(Transform _parent)
    {
        GameObject obj = Instantiate(exResources.GetResource(ResourceType.GUI, "sqdz/Classify") as GameObject) as GameObject;
        obj.transform.SetParent(_parent, false);
        return obj.GetComponent<ArtifactClassify>();
    }

    /// <summary>
    /// 填入本等级段的一件神器（每件只生成一次），点击时回调_onChose
    /// </summary>
    public void Fill(ArtiFactForgRef _ref, System.Action<ArtiFactForgRef> _onChose)
    {
        onChose = _onChose;
        title.text = "Lv." + _ref.levelrange;
        GameObject item;
        if (!artifactDic.TryGetValue(_ref.id, out item))
        {
            item = Instantiate(artifactItem) as GameObject;
            item.transform.SetParent(son.transform, false);
            item.SetActive(true);
            UIEventListener.Get(item).onClick = ClickArtifact;
            artifactDic[_ref.id] = item;
        }
        UIEventListener.Get(item).parameter = _ref;
        item.GetComponentInChildren<UILabel>(true).text = new EquipmentInfo(_ref.artifacts, EquipmentBelongTo.PREVIEW).ItemName;
    }

    protected void ClickArtifact(GameObject _go)
    {
        if (onChose != null) onChose(UIEventListener.Get(_go).parameter as ArtiFactForgRef);
    }

    /// <summary>
    /// 点击标题：展开或收起本等级段
    /// </summary>
    void OnClick()
    {
        son.gameObject.SetActive(!son.gameObject.activeSelf);
        UITable table = transform.parent.GetComponent<UITable>();
        if (table != null) table.repositionNow = true;
    }
}
