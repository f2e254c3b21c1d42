/*
 * A soul link of the player: the hero (Entourage id) linked in it.
 */
public class SoulLinkInfo
{
    public int linkID;
}
