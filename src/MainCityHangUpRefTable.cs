/*
 * An AssetTable whose infoList holds MainCityHangUpRef rows and starts empty.
 */
using System.Collections.Generic;

public class MainCityHangUpRefTable : AssetTable
{
	public List<MainCityHangUpRef> infoList = new List<MainCityHangUpRef>();
}
