/// <summary>
/// Four members coded 0 to 3, so End is the default value.
/// </summary>
public enum SceneAnimBreakType
{
	End=0,
	CanBreak=1,
	Sequence=2,
	HoldOn=3
}
