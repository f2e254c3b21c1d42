/*
 * Stand-in for NGUI's NGUIText: reading a colour written in label text ("[rrggbb]").
 */
using UnityEngine;

public static class NGUIText
{
    /// <summary>The colour written as six hex digits at offset in text.</summary>
    public static Color ParseColor24(string text, int offset)
    {
        int rgb = System.Convert.ToInt32(text.Substring(offset, 6), 16);
        return new Color(((rgb >> 16) & 0xff) / 255f, ((rgb >> 8) & 0xff) / 255f, (rgb & 0xff) / 255f);
    }
}
