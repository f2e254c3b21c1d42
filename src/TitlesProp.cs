/*
 * One property bonus of a config row (title, suit, outfit): the property (an ActorPropertyTag
 * number) and its value.
 */
public class TitlesProp
{
    public int tag;
    public int value;
}
