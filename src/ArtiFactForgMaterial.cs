/*
 * A material of an artifact forge row: the item and how many.
 */
public class ArtiFactForgMaterial
{
	public int materialOne;
	public int materialNum;
}
