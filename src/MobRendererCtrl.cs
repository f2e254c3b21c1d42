/*
 * The renderers of a creature's model (monsters, pets): a model view carries it, and preview
 * actors move it to their layer as the smart actor's.
 */
public class MobRendererCtrl : SmartActorRendererCtrl
{
}
