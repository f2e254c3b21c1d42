/*
 * An item gained that has a model to show.
 */
using st.net.NetBase;

/// <summary>
/// Message whose body is one signed int, item_id.
/// </summary>
public class pt_item_model_d136 : Pt
{
    public int item_id;

    public pt_item_model_d136()
    {
        // 53558 is 0xD136, matching the class name.
        Id = 53558;
    }

    public override Pt createNew()
    {
        return new pt_item_model_d136();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The value is signed, unlike the uint fields of the other single-value messages here.
        item_id = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(item_id);
        return writer.data;
    }
}
