/*
 * A pet picks up dropItem (asks the server for it); done at once, or when the item is gone.
 */
public class Command_PetPickUp : Command
{
    public DropItem dropItem;

    public override bool Tick(SmartActor _owner)
    {
        if (dropItem != null)
        {
            GameCenter.petMng.C2S_PetPickUp(dropItem.id);
        }
        return true;
    }
}
