/// <summary>
/// One WarFightHelp row, which holds only its id.
/// </summary>
public class WarFightHelpRef
{
	public int id;
}
