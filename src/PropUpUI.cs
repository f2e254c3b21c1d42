/*
 * One stat-change row: the stat's name, its value now and, when there is one, its value after the
 * change (an after of -1 means there is no next value, and the after part is hidden).
 */
using UnityEngine;

public class PropUpUI : MonoBehaviour
{
    public UILabel propName;
    public UILabel beforeValue;
    public UILabel afterValue;
    public GameObject upArrow;

    public void FillInfo(ProperSinger _info, int _slot)
    {
        propName.text = ConfigMng.Instance.GetAttributeTypeName(_info.tag);
        beforeValue.text = _info.before.ToString();
        ShowAfter(_info.after >= 0, _info.after.ToString());
    }

    public void FillStringInfo(ProperSinger _info)
    {
        propName.text = ConfigMng.Instance.GetAttributeTypeName(_info.tag);
        beforeValue.text = _info.valueOne;
        ShowAfter(!string.IsNullOrEmpty(_info.valueTwo), _info.valueTwo);
    }

    protected void ShowAfter(bool _show, string _text)
    {
        afterValue.gameObject.SetActive(_show);
        upArrow.SetActive(_show);
        afterValue.text = _text;
    }
}
