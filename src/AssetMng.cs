using System;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// Loads assets under the res folder. A table asked for as "Config/name.unity3d" is read from
/// "Config/name.json" into the table class, and the callback runs once, on success or failure.
/// </summary>
public class AssetMng
{
	public static AssetMng instance = new AssetMng();

	/// <summary>
	/// 一次模型下载（所下载的地址）
	/// </summary>
	public class DownloadID
	{
		public string url;

		public DownloadID(string _url)
		{
			url = _url;
		}
	}

	public static string GetPathWithoutExtension(string _path, AssetPathType _type)
	{
		return Path.Combine(Application.persistentDataPath, _path);
	}

	public static string GetPathWithExtension(string _path, AssetPathType _type)
	{
		return GetPathWithoutExtension(_path, _type) + ".unity3d";
	}

	public void LoadAsset<T>(string _url, Action<T, EResult> _callback, bool _unloadBundle = true, object _progress = null, object _userData = null)
	{
		string file = Path.ChangeExtension(_url, ".json");
		T asset = default(T);
		EResult result = EResult.Failed;
		if (!File.Exists(file))
		{
			Debug.LogError("AssetMng: no asset " + file);
		}
		else
		{
			try
			{
				asset = JsonMapper.ToObject<T>(File.ReadAllText(file));
				result = EResult.Success;
			}
			catch (Exception e)
			{
				Debug.LogError("AssetMng: cannot read " + file + ": " + e.Message);
			}
		}
		_callback(asset, result);
	}

	/// <summary>
	/// 取消尚未完成的下载；这里的资源都在请求时读完，没有待取消的下载
	/// </summary>
	public void CancelDownload(DownloadID _id)
	{
	}

	/// <summary>
	/// 卸载地址_url的资源包；这里的资源直接从res读，不留资源包
	/// </summary>
	public void UnloadUrl(string _url)
	{
	}

	/// <summary>
	/// 加载特效资源（预加载），完成后回调
	/// </summary>
	public static void GetEeffctAssetObject(string _name, Action<GameObject> _callback)
	{
		_callback(exResources.GetResource(ResourceType.EFFECT, _name) as GameObject);
	}
}
