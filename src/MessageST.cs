/*
 * One client message: its id in ErrorCodeConfig, the words put into its text, the text itself and
 * the callbacks of its buttons (confirm first, then cancel).
 */
public class MessageST
{
    public delegate void MessDel(object[] _args);

    public int messID;
    public string[] words = new string[0];
    public MessDel[] delArr = new MessDel[0];
    public string text = string.Empty;
}
