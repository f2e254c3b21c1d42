/// <summary>
/// Ten members coded 0 through 9 without gaps, with None as 0.
/// </summary>
public enum LayerMaskType
{	
	//以下类型禁止修改,unity场景相关性
	None = 0,
	NormalView = 1,
	SceneAnimView = 2,
	MouseInput = 3,
	LightCast = 4,
    LogicMap = 5,
    ColorMap = 6,
	NGUI = 7,
	SCENE_ITEM = 8,//场景道具
    BLOCK = 9,//NPC
}
