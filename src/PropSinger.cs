/*
 * One random property of an equipment in the recast window: its random prop id, the star rate that
 * raises its value, whether it can be locked and whether it starts locked.
 */
public class PropSinger
{
    public int ReID;
    public float rate;
    public bool canLock;
    public bool isLock;

    public PropSinger(int _reID, float _rate, int _canLock, int _isLock)
    {
        ReID = _reID;
        rate = _rate;
        canLock = _canLock == 1;
        isLock = _isLock == 1;
    }

    /// <summary>
    /// 随星级加成后的属性值
    /// </summary>
    public int Value
    {
        get
        {
            RandPropRef prop = ConfigMng.Instance.GetRandPropRef(ReID);
            return prop == null ? 0 : UnityEngine.Mathf.CeilToInt(prop.propVal * rate + prop.propVal);
        }
    }
}
