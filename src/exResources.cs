/*
 * Loads the game's resources by kind: a GUI prefab of path P lies at GUI/P, a texture at TEXTURE/P,
 * a pet's model at MONSTER/P.
 */
using UnityEngine;

public class exResources
{
    public static Object GetResource(ResourceType _type, string _path)
    {
        return Resources.Load(_type.ToString() + "/" + _path);
    }

    /// <summary>
    /// 加载宠物模型（在MONSTER下），读完即回调
    /// </summary>
    public static AssetMng.DownloadID GetPet(string _name, System.Action<GameObject, EResult> _callback)
    {
        GameObject asset = GetResource(ResourceType.MONSTER, _name) as GameObject;
        _callback(asset, asset != null ? EResult.Success : EResult.Failed);
        return new AssetMng.DownloadID(AssetMng.GetPathWithExtension(_name, AssetPathType.PersistentDataPath));
    }
}
