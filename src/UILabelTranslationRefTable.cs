/*
 * An AssetTable that keeps its UILabelTranslationProp rows in the public infoList.
 */
using System.Collections.Generic;

public class UILabelTranslationRefTable : AssetTable
{
	public List<UILabelTranslationProp> infoList = new List<UILabelTranslationProp>();
}
