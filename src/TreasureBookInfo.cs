/*
 * The growth-guide entries the player has done, as the server last sent them.
 */
using System.Collections.Generic;

public class TreasureBookInfo
{
    protected List<int> doneIDList = new List<int>();

    public void UpdateDataList(pt_growth_bible_info_d178 _data)
    {
        doneIDList.Clear();
        for (int i = 0; i < _data.datas.Count; i++)
        {
            doneIDList.Add((int)_data.datas[i].id);
        }
    }
}
