/*
 * An expedition task as the server sent it: its id, and for a task in progress the server time it
 * ends at.
 */
using st.net.NetBase;

public class HeroExpeditionData
{
    public int id;
    public int endTime;

    public HeroExpeditionData(id_list _data)
    {
        id = (int)_data.id;
    }

    public HeroExpeditionData(expedition_list _data)
    {
        id = (int)_data.id;
        endTime = (int)_data.end_time;
    }
}
