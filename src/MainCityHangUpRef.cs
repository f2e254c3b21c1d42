/// <summary>
/// A row holding only an int item.
/// </summary>
public class MainCityHangUpRef
{
	public int item;
}
