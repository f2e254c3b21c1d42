/*
 * Carries a single order number string; fromBinary and toBinary each create a fresh reader or
 * writer, so that field alone makes up the whole payload.
 */
using st.net.NetBase;
public class pt_recharge_orderid_d501 : Pt
{
	public	string	orderid;
	public pt_recharge_orderid_d501()
	{
		Id = 54529;
	}

	public override Pt createNew()
	{
		return new pt_recharge_orderid_d501();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		orderid = reader.Read_str();
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_str(orderid);
		return writer.data;
	}
}
