/*
 * An AssetTable that keeps its TextReplaceConfigRef rows in the public infoList.
 */
using System.Collections.Generic;

public class TextReplaceConfigRefTable : AssetTable
{
	public List<TextReplaceConfigRef> infoList = new List<TextReplaceConfigRef>();
}
