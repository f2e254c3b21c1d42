/*
 * A relic's cell in the relic window: its icon, level or debris count, the active mark and the
 * red point. The window fills it; index is the relic's id.
 */
using UnityEngine;

public class NRelic : MonoBehaviour
{
    public UISpriteEx pic;
    public int index;
    public GameObject isActive;
    public UILabel getNum;
    public GameObject redPoint;
}
