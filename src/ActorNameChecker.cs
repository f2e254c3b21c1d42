/*
 * Checks a character name: letters (any script) and digits only.
 */
public class ActorNameChecker
{
    public static bool CheckActorName(string _name)
    {
        for (int i = 0; i < _name.Length; i++)
        {
            if (!char.IsLetterOrDigit(_name[i])) return false;
        }
        return true;
    }
}
