public class StarLevelRef
{
	public int starNum;
}
