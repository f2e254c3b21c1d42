/*
 * Names four toggleable settings; only Music is numbered, so the rest take 1, 2 and 3.
 */
using UnityEngine;

public enum SystemSettingType
{
    Music =0,
    SoundEffect,
    FastMode,
    Vibrate,
}
