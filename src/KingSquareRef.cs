/// <summary>
/// King square war row; KingSquareMng uses only the first row's openLev, startTime and endTime.
/// </summary>
public class KingSquareRef
{
	public int id;
	public int openLev;
	public int startTime;
	public int endTime;
}
