/// <summary>
/// A row keyed by inClass, with a skillMainId, an inUnlock value, a text and a float shortenCD.
/// </summary>
public class InscriptionClassRef
{
	public int inClass;
	public int skillMainId;
	public int inUnlock;
	public string text;
	public float shortenCD;
}
