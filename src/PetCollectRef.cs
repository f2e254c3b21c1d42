/// <summary>
/// A pet collect row holding only its id.
/// </summary>
public class PetCollectRef
{
	public int id;
}
