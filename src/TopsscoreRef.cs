public class TopsscoreRef
{
	public int sscore;
}
