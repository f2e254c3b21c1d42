/*
 * Artifact forge config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class ArtiFactForgRefTable : AssetTable
{
	public List<ArtiFactForgRef> infoList = new List<ArtiFactForgRef>();
}
