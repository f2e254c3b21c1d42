/// <summary>
/// Three members with implicit values 0, 1 and 2 in declared order.
/// </summary>
public enum FlyPointSort
{
    openUI,
    targetScene,
    recall
}
