/*
 * What the bag is open for: plain use, or picking items to salvage.
 */
public enum BagFunType
{
    Normal = 0,
    Recycle = 1,    //回收
}
