/// <summary>
/// Five buttons coded 1 to 5, so the default 0 has no name.
/// </summary>
public enum RankingButtonType
{
	Personal = 1,
	Fight = 2,
	Honor = 3,
	Arena = 4,
	Admire = 5,
}
