public class CarnivalHeroRef
{
	public int id;
}
