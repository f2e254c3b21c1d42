public enum ActorPropertyTag
{
	NULL = 0,
}
