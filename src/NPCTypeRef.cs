/*
 * A kind of npc (NpcType table): its name, what it says, its head icon, the two functions it offers
 * (NpcWnd's function ids, 0 none) with the first's label and the level each needs, and how the
 * camera frames it in talk.
 */
public class NPCTypeRef
{
	public int id;
	public string name = string.Empty;
	public string talk = string.Empty;
	public string tip = string.Empty;
	public int function;
	public int functionNext;
	public string functionOneName = string.Empty;
	public int functionOneLevel;
	public int functionTwoLevel;
	public float focusX;
	public float focusY;
	public float focusDistance;
}
