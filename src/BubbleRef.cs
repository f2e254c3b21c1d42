/// <summary>
/// A BubbleRef row, carrying only its id.
/// </summary>
public class BubbleRef
{
	public int id;
}
