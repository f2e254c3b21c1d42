/*
 * A pet's config row: item id, display texts, resource names, speed, idle and distance values,
 * ability descriptions and a monster id for previews.
 */
using System.Collections.Generic;

public class PetRef
{
	public int id;
	public int petItemId;
	public string name;
	public string icon;
	public string res;
	public float speed;
	public string randIdle;
	public float randIdleTime;
	public float followDis;
	public float pickDis;
	/// <summary>
	/// 宠物介绍
	/// </summary>
	public string des;
	/// <summary>
	/// 宠物能力（加成）的描述
	/// </summary>
	public List<string> buffDes = new List<string>();
	public string buffOneDes;
	public string buffTwoDes;
	/// <summary>
	/// 预览用的怪物（MonsterConfig）
	/// </summary>
	public int previewsMonsterId;
}
