/*
 * Carries a promotion's time window and reward list; both directions use one field order: start,
 * end, a gift count, then each gift_des sharing the same reader or writer.
 */
using System.Collections.Generic;
using st.net.NetBase;
public class pt_repeat_recharge_info_d304 : Pt
{
	public	uint	startTime;
	public	uint	endTime;
	//长度=ushort
	public	List<gift_des>	gifts = new List<gift_des>();
	public pt_repeat_recharge_info_d304()
	{
		Id = 54020;
	}

	public override Pt createNew()
	{
		return new pt_repeat_recharge_info_d304();
	}

	public override void fromBinary(byte[] binary)
	{
		reader = new ByteReader(binary);
		startTime = reader.Read_uint();
		endTime = reader.Read_uint();
		ushort arrlen;
		arrlen = reader.Read_ushort();
		// A fresh list discards gifts left from any earlier read.
		gifts = new List<gift_des>();
		for (int i = 0; i < arrlen; ++i)
		{
			gift_des temp = new gift_des();
			temp.fromBinary(reader);
			gifts.Add(temp);
		}
	}

	public override byte[] toBinary()
	{
		writer = new ByteWriter();
		writer.write_int(startTime);
		writer.write_int(endTime);
		ushort arrlen;
		// Above 65535 the cast wraps, and the loop reuses that wrapped count, so only that many
		// gifts are written.
		arrlen = (ushort)gifts.Count;
		writer.write_short(arrlen);
		for (int i = 0; i < arrlen;++i )
		{
			gift_des temp = gifts[i];
			temp.toBinary(writer);
		}
		return writer.data;
	}
}
