/*
 * The stage of a field or town scene, where pets wait by their owners instead of fighting.
 */
public class CityStage : PlayGameStage
{
}
