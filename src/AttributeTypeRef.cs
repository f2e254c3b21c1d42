/// <summary>
/// Attribute row: links an id to a property kind and a stats text.
/// </summary>
public class AttributeTypeRef
{
	public int id;
	public ActorPropertyTag propType;
	public string stats;
}
