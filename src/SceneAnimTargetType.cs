/// <summary>
/// Six target kinds coded 0 to 5, so None is the default value.
/// </summary>
public enum SceneAnimTargetType
{
	None = 0,
	MainPlayer = 1,
	OtherPlayer = 2,
	NPC = 3,
	Monster = 4,
	MainCamera = 5,
}
