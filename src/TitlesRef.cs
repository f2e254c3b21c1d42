/*
 * One title row: id, texts, icon, an isShowTitle value and two lists of TitlesProp bonuses.
 */
using System.Collections.Generic;

public class TitlesRef
{
	public int id;
	public string name;
	public string des;
	public string titleIcon;
	public List<TitlesProp> propList = new List<TitlesProp>();
	public List<TitlesProp> permanentPropValue = new List<TitlesProp>();
	public int isShowTitle;
}
