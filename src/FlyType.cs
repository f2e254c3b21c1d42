/// <summary>
/// Eight members with implicit values, so None is 0 and Archaeology is 7.
/// </summary>
public enum FlyType
{
    None,
    Task,
    NPC,
    WildBoss,
    Scene,
    Adventure,
    AbyssBox,
    Archaeology
}
