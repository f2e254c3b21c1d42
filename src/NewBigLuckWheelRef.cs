//===========================================
//功能： 大转盘CSV文件中，一条记录对应的Data类
//===========================================
public class NewBigLuckWheelRef
{
    /// <summary>
    /// Parameters come in the order id, item, wheelType, itemNum, which differs from the field
    /// order, so callers must pass the item before the wheel type.
    /// </summary>
    public NewBigLuckWheelRef(int _id, int _item, int _wheelType, float _itemNum)
    {
        id = _id;
        wheelType = _wheelType;
        item = _item;
        itemNum = _itemNum;
    }

    public int id;

    public int wheelType;

    public int item;

    public float itemNum;
}
