/*
 * The popup that deals reward cards (GiftItem); here only the mode it deals them in.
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
}
