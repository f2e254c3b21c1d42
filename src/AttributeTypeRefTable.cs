/*
 * Attribute type config table; its rows are held in infoList.
 */
using System.Collections.Generic;

public class AttributeTypeRefTable : AssetTable
{
	public List<AttributeTypeRef> infoList = new List<AttributeTypeRef>();
}
