/*
 * One row of the full-server recharge rank, as the rank web service returns it: its place, the
 * rank text, the money recharged, the role name and the rewards of the place and of everyone.
 */
using System.Collections.Generic;

public class AllRechargeRankData
{
    public int indexId;
    public string rank;
    public int money;
    public string roleName;
    public List<ItemValue> items = new List<ItemValue>();
    public List<ItemValue> itemsAll = new List<ItemValue>();
}
