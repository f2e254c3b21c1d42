public class ArtiFactForgRef
{
	public int id;
}
