/*
 * Base of the game's stages (update assets, login, character select/create, play). One stage at a
 * time sits on the GameCenter object as GameCenter.curGameStage; GameCenter.SwitchToStage puts the
 * next one on and removes the current one. A stage of a scene holds its objects by kind and server
 * id, each standing on a sector (a one-unit cell of the map).
 */
using System.Collections.Generic;
using UnityEngine;

public class GameStage : MonoBehaviour
{
    /// <summary>
    /// 地图上的一格（列c、行r，各一个单位长）
    /// </summary>
    public class Sector
    {
        public int c;
        public int r;

        public Sector(int _c, int _r)
        {
            c = _c;
            r = _r;
        }
    }

    protected int sceneID;
    protected SceneType sceneType = SceneType.NONE;
    /// <summary>
    /// 场景中的对象（类型→服务器ID→对象）
    /// </summary>
    protected Dictionary<ObjectType, Dictionary<ulong, InteractiveObject>> objectDic = new Dictionary<ObjectType, Dictionary<ulong, InteractiveObject>>();

    public int SceneID
    {
        get { return sceneID; }
    }

    public SceneType SceneType
    {
        get { return sceneType; }
    }

    public InteractiveObject GetObject(ObjectType _type, ulong _id)
    {
        if (!objectDic.ContainsKey(_type) || !objectDic[_type].ContainsKey(_id))
        {
            return null;
        }
        return objectDic[_type][_id];
    }

    /// <summary>
    /// 类型为_type的对象
    /// </summary>
    public List<T> GetObjects<T>(ObjectType _type) where T : InteractiveObject
    {
        List<T> list = new List<T>();
        if (objectDic.ContainsKey(_type))
        {
            foreach (InteractiveObject obj in objectDic[_type].Values)
            {
                list.Add(obj as T);
            }
        }
        return list;
    }

    public void AddObject(InteractiveObject _obj)
    {
        if (!objectDic.ContainsKey(_obj.typeID))
        {
            objectDic[_obj.typeID] = new Dictionary<ulong, InteractiveObject>();
        }
        objectDic[_obj.typeID][_obj.id] = _obj;
    }

    /// <summary>
    /// 移除并销毁对象
    /// </summary>
    public void RemoveObject(ObjectType _type, ulong _id)
    {
        InteractiveObject obj = GetObject(_type, _id);
        if (obj != null)
        {
            objectDic[_type].Remove(_id);
            Destroy(obj.gameObject);
        }
    }

    /// <summary>
    /// 按服务器坐标（_x,_z，高_y）和朝向_dir放置对象
    /// </summary>
    public void PlaceGameObjectFromServer(InteractiveObject _obj, int _x, int _z, int _dir, float _y)
    {
        _obj.transform.position = new Vector3(_x, _y, _z);
        _obj.transform.localEulerAngles = new Vector3(0, _dir, 0);
        _obj.UpdateSector();
    }
}
