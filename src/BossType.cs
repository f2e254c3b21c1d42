/*
 * The kind of a field boss, as its boss table row gives it.
 */
public enum BossType
{
}
