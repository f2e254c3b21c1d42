/// <summary>
/// A mount illusion row; MountInfo's preview takes its id as the mount's skin.
/// </summary>
public class MountIllusionRef
{
	public int id;
	public int illusionltem;
	public string illusionName;
}
