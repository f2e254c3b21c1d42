/// <summary>
/// A config row that carries nothing but its integer id.
/// </summary>
public class DonationRef
{
	public int id;
}
