/*
 * A step of HeroDekaron, found by its level, whose bosses sit in two HeroDekaronProp lists.
 */
using System.Collections.Generic;

public class HeroDekaronRef
{
	public int level;
	/// <summary>
	/// 挑战的场景
	/// </summary>
	public int sceneId;
	/// <summary>
	/// 主将（第一个）与可选的伙伴，各自的怪物与奖励
	/// </summary>
	public List<HeroDekaronProp> heroList = new List<HeroDekaronProp>();
	public List<HeroDekaronProp> fettersList = new List<HeroDekaronProp>();
}
