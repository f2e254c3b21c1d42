/*
 * The adventure (treasure hunt) row of the main screen's task list, shown while the player has an
 * adventure. CreateNew clones the row under a parent.
 */
using UnityEngine;

public class AdventureSingleUI : MonoBehaviour
{
    public AdventureSingleUI CreateNew(Transform _parent, int _index)
    {
        GameObject go = GameObject.Instantiate(gameObject) as GameObject;
        go.transform.parent = _parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        return go.GetComponent<AdventureSingleUI>();
    }
}
