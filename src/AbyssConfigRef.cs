/*
 * A row of the abyss zone table; once it is picked, AbyssMng travels to its scene.
 */
using System.Collections.Generic;

public class AbyssConfigRef
{
	public int id;
	public string name;
	public string icon;
	public string monlv;
	public string map;
	public int scene;
	public int explv;
	public List<int> droplistShow = new List<int>();
}
