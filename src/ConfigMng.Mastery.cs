/*
 * ConfigMng's mastery table (mastery): each mastery's row with its level steps.
 */
public partial class ConfigMng
{
    /// <summary>
    /// pendings rises before the asynchronous load and falls in its callback whatever the result. A
    /// failed load leaves the table empty, because it was cleared first.
    /// </summary>
    public void InitMasteryRefTable()
    {
        pendings++;
        masteryRefTable.Clear();
        AssetMng.instance.LoadAsset<MasteryConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "mastery" + extension, delegate (MasteryConfigRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Succeed)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    masteryRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public MasteryConfigRef GetMasteryRef(int _id)
    {
        // Reads the table by mastery id and casts the result, with no ContainsKey check or error
        // log like most getters have.
        return masteryRefTable[_id] as MasteryConfigRef;
    }

    /// <summary>
    /// 精通_id在_lv级的升级消耗
    /// </summary>
    public MasteryStepRef GetMasteryExpRef(int _id, int _lv)
    {
        MasteryConfigRef refData = GetMasteryRef(_id);
        if (refData == null) return null;
        // Returns the first step whose level equals _lv, or null. It is also null for a mastery
        // that has no row.
        return refData.stepList.Find(delegate(MasteryStepRef x) { return x.level == _lv; });
    }

    /// <summary>
    /// 精通_id的最高等级（最高一步的等级）
    /// </summary>
    public int GetMasteryMaxLevel(int _id)
    {
        MasteryConfigRef refData = GetMasteryRef(_id);
        // The highest step level, or 0 when the mastery has no row or no steps; steps at levels 1,
        // 3 and 2 give 3.
        int max = 0;
        if (refData != null)
        {
            for (int i = 0; i < refData.stepList.Count; i++)
            {
                max = UnityEngine.Mathf.Max(max, refData.stepList[i].level);
            }
        }
        return max;
    }
}
