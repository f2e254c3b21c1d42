/*
 * Where a platform's files lie. Here one set of files serves every platform, under the
 * persistent data path (res/).
 */
public static class PlatformPathMng
{
    /// <summary>
    /// 本平台的资源子路径（所有平台同一套资源）
    /// </summary>
    public static string SubPathByPlatform(string _path)
    {
        return _path;
    }

    /// <summary>
    /// 文件的完整路径
    /// </summary>
    public static string GetFilePath(string _path, AssetPathType _type, string _extension)
    {
        return AssetMng.GetPathWithoutExtension(_path, _type) + _extension;
    }
}
