/*
 * A battlefield row of the battlefield window (view BattleField/Single_battle): the entries left
 * today; clicking it (or SendMessage("OnClick") to it) calls back with battleObj, whose listener
 * parameter is the row's BattleFieldInfo.
 */
using UnityEngine;

public class BattleItemUI : MonoBehaviour
{
    public UILabel timesLabel;
    public GameObject battleObj;

    public void SetData(BattleFieldInfo _info, UIEventListener.VoidDelegate _callback)
    {
        if (timesLabel != null)
        {
            timesLabel.text = (_info.Times - _info.BattleUseTimes) + "/" + _info.Times;
        }
        UIEventListener.Get(battleObj).onClick -= _callback;
        UIEventListener.Get(battleObj).onClick += _callback;
        UIEventListener.Get(battleObj).parameter = _info;
    }

    public static BattleItemUI CreateNew(BattleFieldInfo _info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject _obj = UIUtil.CreateGameObject(_parent.gameObject, exResources.GetResource(ResourceType.GUI, "BattleField/Single_battle") as GameObject);
        _obj.SetActive(true);
        BattleItemUI _ret = _obj.GetComponent<BattleItemUI>();
        _ret.SetData(_info, _callback);
        return _ret;
    }
}
