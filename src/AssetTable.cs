/// <summary>
/// Base of every config table: the rows sit in the derived class's infoList.
/// </summary>
public class AssetTable
{
}
