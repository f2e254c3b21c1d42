/// <summary>
/// Four members coded 0 to 3, with None as 0 and Orange as 3.
/// </summary>
public enum RimColor
{
	None = 0,
	Bule = 1,
	Purple = 2,
    Orange=3
}
