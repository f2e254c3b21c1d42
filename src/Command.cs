/*
 * Base of an actor's commands (Command_MoveTo, Command_PetPickUp, ...) that CommandMng runs in
 * turn.
 */
public abstract class Command
{
    /// <summary>
    /// 每帧执行一次（第一次即开始执行），完成时返回true
    /// </summary>
    public abstract bool Tick(SmartActor _owner);
}
