/*
 * The animation state of a creature's model (monsters, pets): a model view carries it, and
 * preview actors drive it as the smart actor's.
 */
public class MobAnimFSM : SmartActorAnimFSM
{
}
