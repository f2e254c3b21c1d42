/*
 * Character select stage: shows the account's characters (GameCenter.loginMng.PlayerDataList) in
 * the character select window.
 */
using UnityEngine;

public class CharacterSelectStage : GameStage
{
    void Start()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.CHOOSE_CHAR);
    }

    void OnDestroy()
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.CHOOSE_CHAR);
    }
}
