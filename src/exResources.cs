/*
 * Loads the game's resources by kind: a GUI prefab of path P lies at GUI/P, a texture at TEXTURE/P.
 */
using UnityEngine;

public class exResources
{
    public static Object GetResource(ResourceType _type, string _path)
    {
        return Resources.Load(_type.ToString() + "/" + _path);
    }
}
