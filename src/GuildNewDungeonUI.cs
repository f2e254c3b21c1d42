/*
 * Builds and fills one entry of the guild dungeon list from a GuildDungeonRef: its name,
 * recommended number, reset text and picture. SetData also wires the entry's click to a
 * caller-supplied callback and stores the ref as the listener parameter, so the callback can read
 * back which dungeon was clicked. The static CreateNew loads the entry prefab, places it under a
 * parent at the origin with unit scale, adds the component if the prefab lacks it, and then fills
 * it.
 */
using UnityEngine;

public class GuildNewDungeonUI : MonoBehaviour
{
    public UILabel dungeonName;
    public UILabel recommendNum;
    public UITexture pic;
    public UITimer timers;
    public UnityEngine.GameObject noProgress;
    public UILabel resetLab;
    public GameObject dungeonObj;

    public void SetData(GuildDungeonRef _refData, UIEventListener.VoidDelegate _callback)
    {
        if (_refData != null)
        {
            if (dungeonName != null)
            {
                dungeonName.text = _refData.teamCopyName;
            }

            if (recommendNum != null)
            {
                recommendNum.text = _refData.number.ToString();
            }

            if (resetLab!=null)
            {
                resetLab.text = _refData.ronDays;
            }
            
            // The texture is looked up by the name held in the ref. When it is missing, only an
            // error naming that picture is logged, and pic keeps whatever texture it had before.
            Texture _tex = exResources.GetResource(ResourceType.TEXTURE, _refData.pic) as Texture;
            if (_tex != null)
            {
                if (pic != null)
                {
                    pic.mainTexture = _tex;
                }
            }
            else
            {
                Debug.LogError("找不到名为" + _refData.pic + "的图片预制");
            }

            // Removing the callback before adding it means repeated SetData calls with the same
            // delegate leave a single handler, so one click runs the callback once.
            UIEventListener.Get(dungeonObj).onClick -= _callback;
            UIEventListener.Get(dungeonObj).onClick += _callback;
            UIEventListener.Get(dungeonObj).parameter = _refData;
        }
    }

    public static GuildNewDungeonUI CreateNew(GuildDungeonRef _refData, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject _obj = null;
        UnityEngine.Object _prefab = exResources.GetResource(ResourceType.GUI, "Dungeon/Single_Dungen");
        _obj = Instantiate(_prefab) as GameObject;
        _obj.transform.parent = _parent;
        _obj.SetActive(true);
        _obj.transform.localPosition = Vector3.zero;
        _obj.transform.localScale = Vector3.one;

        GuildNewDungeonUI _ret = _obj.GetComponent<GuildNewDungeonUI>();
        if (_ret == null)
        {
            _ret = _obj.AddComponent<GuildNewDungeonUI>();
        }
        _ret.SetData(_refData, _callback);
        _prefab = null;
        return _ret;
    }
}
