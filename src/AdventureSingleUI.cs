/*
 * The adventure (treasure hunt) row of the main screen's task list, shown while the player has an
 * adventure. CreateNew clones the row under a parent.
 */
using UnityEngine;

public class AdventureSingleUI : MonoBehaviour
{
    public AdventureSingleUI CreateNew(Transform _parent, int _index)
    {
        return UIUtil.CreateGameObject(_parent.gameObject, gameObject).GetComponent<AdventureSingleUI>();
    }
}
