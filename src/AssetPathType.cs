/// <summary>
/// The base of an asset path; AssetMng's path helpers always join persistentDataPath.
/// </summary>
public enum AssetPathType
{
	PersistentDataPath,
}
