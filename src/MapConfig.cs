/*
 * Reads a map file synchronously from persistent storage, takes the width and height from its
 * first two lines, then marks each listed cell in a row-major static bit set. A second set of the
 * same size is left cleared. The constructor resolves the path, LoadFile reads the bytes, and the
 * parse callback fills every field before construction returns.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
/// <summary>
/// 地图数据
/// </summary>
public class MapConfig {
	/// <summary>
	/// 静态可行走数据 1:不可行走
	/// </summary>
	private BitFlagSet _static_set;
	/// <summary>
	/// 每局数据不一样的可行走数据(如部分城墙)
	/// </summary>
	private BitFlagSet _scene_set;

	public uint map_x;
	public uint map_y;
	/// <summary>
	/// 构造地图配置,格式x*y 大小
	/// </summary>
    public MapConfig(string path)
    {
        string newPath = PlatformPathMng.SubPathByPlatform("Scene/" + path);
        string iphonePath = PlatformPathMng.GetFilePath(newPath, AssetPathType.PersistentDataPath, ".txt");
        LoadFile(iphonePath, DoBytesMapConfig);
    }
    private void DoBytesMapConfig(byte[] bytes)
    {
        string file = Encoding.UTF8.GetString(bytes);
        file = file.ToLower();
        string[] str = file.Split(char.Parse("\n"));
        string xmax = str[0];
        string ymax = str[1];
        xmax = xmax.Replace("max_x()->", string.Empty);
        xmax = xmax.Replace(".", string.Empty);
        ymax = ymax.Replace("max_y()->", string.Empty);
        ymax = ymax.Replace(".", string.Empty);
        map_x = uint.Parse(xmax);
        map_y = uint.Parse(ymax);
        _static_set = new BitFlagSet(map_x * map_y);
        _static_set.ClearAllFlags();
        _scene_set = new BitFlagSet(map_x * map_y);
        _scene_set.ClearAllFlags();
        for (int i = 2; i < str.Length; i++)
        {
            string d = str[i];
            // Blank lines are skipped, as are lines holding only a leftover "\r" from CRLF
            // endings.
            if (d == "\r" || d == "\n" || d == string.Empty)
                continue;
            d = d.Trim();
            d = d.Replace("get(", string.Empty);
            d = d.Replace(")", string.Empty);
            d = d.Replace("->0;", string.Empty);
            // After stripping, a line such as "get(3,2)->0;" becomes "3,2".
            string[] pos = d.Split(',');
            UInt32 x = UInt32.Parse(pos[0]);
            UInt32 y = UInt32.Parse(pos[1]);
            // For example, with map_x 100, cell (3,2) gives index 2*100+3 = 203.
            int index = (int)(y * map_x + x);
            _static_set.MarkFlagByIndex(index);
        }
    }
    public void LoadFile(string patch, Action<byte[]> callBack)
    {
        using (FileStream file = new FileStream(patch, FileMode.Open))
        {
            // The whole file goes into one buffer, and the callback runs while the stream is still
            // open.
            byte[] bytes = new byte[(int)file.Length];
            file.Read(bytes, 0, (int)file.Length);
            callBack.Invoke(bytes);
        }
    }
}
