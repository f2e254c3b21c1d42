/*
 * The stage of a dungeon scene.
 */
public class DungeonStage : PlayGameStage
{
}
