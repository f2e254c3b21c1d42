/*
 * Character create stage: shows the create window; the window tells the stage which class is
 * chosen (CurSelectRole), the role the stage presents.
 */
using UnityEngine;

public class CharacterCreateStage : GameStage
{
    protected PlayerBaseInfo curSelectRole;

    /// <summary>
    /// 当前选中的职业
    /// </summary>
    public PlayerBaseInfo CurSelectRole
    {
        get { return curSelectRole; }
        set { curSelectRole = value; }
    }

    void Start()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CREATE_CHAR);
    }

    void OnDestroy()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.CREATE_CHAR);
    }
}
