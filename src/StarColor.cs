/*
 * Tints the assigned widget with a given color, skipping it when none is set.
 */
using UnityEngine;

public class StarColor : MonoBehaviour 
{
    public UIWidget widget;

    void Start()
    {
    }

    public void FillColor(Color color)
    {
        if (widget != null)
            widget.color = color;
    }
}
