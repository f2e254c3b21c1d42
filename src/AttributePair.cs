/// <summary>
/// A base property of an item and its value.
/// </summary>
public class AttributePair
{
	public ActorPropertyTag tag;
	public int value;
}
