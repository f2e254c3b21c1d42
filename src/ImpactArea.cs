/// <summary>
/// Five area shapes coded 0 to 4 in order, so CYCLE is the default value.
/// </summary>
public enum ImpactArea
{
	CYCLE = 0,
	RECT = 1,
	SECTOR = 2,
    RING=3   ,
    POINT = 4
}
