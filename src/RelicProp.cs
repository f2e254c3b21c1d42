/// <summary>
/// A property a relic or the rubbish sword gives: its value at level 1 and what each level adds.
/// </summary>
public class RelicProp
{
	public ActorPropertyTag tag;
	public int baseValue;
	public int growsValue;
}
