/*
 * Per-class config row: head icon, default equipment ids, attack distance, creation skill, speed.
 */
using System.Collections.Generic;

public class PlayerConfig
{
	public int id;
	public string name;
	public string res_head_Icon;
	public int proFlag;
	public List<int> defaultEquipList;
	public float atk_dis;
	public int create_skill;
	public float speed;
}
