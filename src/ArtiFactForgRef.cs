/*
 * A row of the artifact forge (artifactForging): the artifact of a class and level range, forged
 * from one piece of equipment and three materials.
 */
using System.Collections.Generic;

public class ArtiFactForgRef
{
	public int id;
	public int career;
	public int levelrange;
	/// <summary>
	/// 所需装备（物品ID）
	/// </summary>
	public int equipment;
	/// <summary>
	/// 熔铸出的神器（物品ID）
	/// </summary>
	public int artifacts;
	public List<ArtiFactForgMaterial> materialOneList = new List<ArtiFactForgMaterial>();
	public List<ArtiFactForgMaterial> materialTwoList = new List<ArtiFactForgMaterial>();
	public List<ArtiFactForgMaterial> materialThreeList = new List<ArtiFactForgMaterial>();
}
