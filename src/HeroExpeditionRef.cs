/*
 * An expedition_task row that HeroExpeditionInfo reads for a task's name, level, stars, heroes
 * needed, rewards and success rate parts.
 */
using System.Collections.Generic;

public class HeroExpeditionRef
{
	public int id;
	public string name;
	public int level;
	/// <summary>
	/// 星级，派遣的英雄数
	/// </summary>
	public int star;
	public int needHeroNum;
	public List<ExpeditionReward> rewardList = new List<ExpeditionReward>();
	/// <summary>
	/// 带上此英雄（Entourage，0为没有）得额外奖励
	/// </summary>
	public int exHeroId;
	/// <summary>
	/// The reward id that HeroExpeditionInfo exposes as extraRewardID.
	/// </summary>
	public int extraReward;
	/// <summary>
	/// 成功率：基础，按星数，按等级
	/// </summary>
	public float numPercent;
	public float starPercent;
	public float levelPercent;
}
