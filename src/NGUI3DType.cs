/// <summary>
/// Six members coded 0 to 5, so Unkown is the default value.
/// </summary>
public enum NGUI3DType
{
    Unkown = 0,
    Player = 1,
    NPC = 2,
    Monster = 3,
    Mount = 4,
	Entourage = 5,
}
