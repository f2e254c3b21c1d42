/*
 * Loads the game's resources by kind: a GUI prefab of path P lies at GUI/P, a texture at TEXTURE/P
 * (loaded as a texture), a pet's model at MONSTER/P.
 */
using UnityEngine;

public class exResources
{
    public static Object GetResource(ResourceType _type, string _path)
    {
        // 贴图按贴图读（没有的是空白贴图）
        return Resources.Load(_type.ToString() + "/" + _path, _type == ResourceType.TEXTURE ? typeof(Texture2D) : typeof(Object));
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
