using System.Collections.Generic;

public class MonsterRef
{
	public int id;
	/// <summary>
	/// 模型（也是头像图标）
	/// </summary>
	public string res = string.Empty;
	public string name;
	/// <summary>
	/// 战斗力
	/// </summary>
	public int gs;
	/// <summary>
	/// 预览时的缩放、位置与朝向
	/// </summary>
	public float previewScale;
	public List<float> previewPos = new List<float>();
	public List<float> previewRot = new List<float>();
}
