/*
 * One inscription's settings: its ids, name and text, unlock values and price, its sort and change
 * kinds, and two int lists, baseatt and grow, that start empty.
 */
using System.Collections.Generic;

public class InscriptionConfigRef
{
	public int id;
	public int skilid;
	public int skillMainID;
	public string name;
	public string text;
	public int unlock;
	public int unlockNum;
	public int unPrice;
	public InscriptionSort sort;
	public InscriptionChange change;
	public List<int> baseatt = new List<int>();
	public List<int> grow = new List<int>();
}
