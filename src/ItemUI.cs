/*
 * The icon of an item in a grid; the bag keeps the ones it lays out when tidying.
 */
using UnityEngine;

public class ItemUI : MonoBehaviour
{
}
