/*
 * A fixed number of flags, one bit each, set by index (the cells of a map).
 */
public class BitFlagSet
{
    protected uint[] bits;

    public BitFlagSet(uint _count)
    {
        bits = new uint[(_count + 31) / 32];
    }

    public void ClearAllFlags()
    {
        for (int i = 0; i < bits.Length; i++)
        {
            bits[i] = 0;
        }
    }

    public void MarkFlagByIndex(int _index)
    {
        bits[_index / 32] |= 1u << (_index % 32);
    }
}
