/*
 * The popup that shows a gift got: its effect, the plain item look and the gift's item.
 */
using UnityEngine;

public class PopoutGifts : MonoBehaviour
{
    public GameObject effect1;
    public GameObject commonitem;
    public ItemUI equie;
}
