/*
 * Base of the game's stages (update assets, login, character select/create, play). One stage at a
 * time sits on the GameCenter object as GameCenter.curGameStage; GameCenter.SwitchToStage puts the
 * next one on and removes the current one.
 */
using UnityEngine;

public class GameStage : MonoBehaviour
{
}
