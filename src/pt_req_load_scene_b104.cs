/*
 * Puts the main player into a scene: the scene id and the position there.
 */
using st.net.NetBase;

/// <summary>
/// Puts the main player into a scene given by an unsigned scene id and the signed coordinates x, y
/// and z. The four fields are read and written in the order scene, x, y, z, and since the
/// coordinates are int they can hold negative positions.
/// </summary>
public class pt_req_load_scene_b104 : Pt
{
    public uint scene = 0;
    public int x = 0;
    public int y = 0;
    public int z = 0;

    public pt_req_load_scene_b104()
    {
        Id = 45316;
    }

    public override Pt createNew()
    {
        return new pt_req_load_scene_b104();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        scene = reader.Read_uint();
        x = reader.Read_int();
        y = reader.Read_int();
        z = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(scene);
        writer.write_int(x);
        writer.write_int(y);
        writer.write_int(z);
        return writer.data;
    }

}
