public class RelicRecoverLvRef
{
}
