/*
 * An actor's queue of commands (move somewhere, then pick something up, ...): each frame the first
 * one runs until it reports that it is done, then the next one.
 */
using System.Collections.Generic;

public class CommandMng
{
    protected SmartActor owner;
    protected Queue<Command> commands = new Queue<Command>();

    public CommandMng(SmartActor _owner)
    {
        owner = _owner;
    }

    public bool HasCommand()
    {
        return commands.Count > 0;
    }

    public void PushCommand(Command _command)
    {
        commands.Enqueue(_command);
    }

    public void CancelCommands()
    {
        commands.Clear();
    }

    public void Tick()
    {
        if (commands.Count > 0 && commands.Peek().Tick(owner))
        {
            commands.Dequeue();
        }
    }
}
