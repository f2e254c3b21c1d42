/// <summary>
/// A property a star level raises, and by how much.
/// </summary>
public class StarProp
{
	public ActorPropertyTag tag;
	public int growsValue;
}
