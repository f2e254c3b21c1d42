/*
 * The popup that shows a gift got: its effect, the plain item look and the gift's item; and the
 * mode it deals reward cards (GiftItem) in.
 */
using UnityEngine;

public class PopoutGifts : MonoBehaviour
{
    public enum PoPoutGiftsMode
    {
        /// <summary>
        /// 立即显示正面
        /// </summary>
        IMMEDIATE,
    }
    public GameObject effect1;
    public GameObject commonitem;
    public ItemUI equie;
}
