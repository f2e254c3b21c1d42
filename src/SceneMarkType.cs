/// <summary>
/// Eight members with implicit values, so None is 0 and activity is 7.
/// </summary>
public enum SceneMarkType
{
    None,
    Login,
    City,
    NewBie,
    Normal,
    infinite,
    arena,
    activity,
}
