/*
 * Asks to create a character of a class, with a name, in a camp.
 */
using st.net.NetBase;

/// <summary>
/// Builds the request to make a character: class, name and camp, serialized as uint, string, uint.
/// </summary>
public class pt_create_usr_a103 : Pt
{
    public uint prof = 0;
    /// <summary>
    /// Starts as an empty string so toBinary has a value to write even when no name was set.
    /// </summary>
    public string name = string.Empty;
    public uint camp = 0;

    public pt_create_usr_a103()
    {
        Id = 41219;
    }

    public override Pt createNew()
    {
        return new pt_create_usr_a103();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        prof = reader.Read_uint();
        // The string sits between the two uints, so its encoded length decides where camp starts.
        name = reader.Read_str();
        camp = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(prof);
        writer.write_str(name);
        writer.write_int(camp);
        return writer.data;
    }

}
