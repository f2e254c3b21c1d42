/// <summary>
/// Three revive kinds coded 1 to 3, so the default 0 matches none.
/// </summary>
public enum RebornType
{
	REBORNTOCITY = 1,
	REBORNCURMAP = 2,
    REBORNCURPOINT=3,
    
}
