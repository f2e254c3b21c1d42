/*
 * Sorts an effect within its window's panel so that it shows in front of the given widget.
 */
using UnityEngine;

public class UISortBehavior : MonoBehaviour
{
    public UIPanelEx panel;
    public UIWidget widgetInFrontOfMe;
}
