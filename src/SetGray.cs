/*
 * Turns the UISpriteEx on fatherUI, and on each of its direct children, gray or back to normal.
 * The parent is set inside the child loop, so a parent with no children is left unchanged, and
 * deeper descendants are never touched.
 */
using UnityEngine;

public class SetGray : MonoBehaviour
{

    public GameObject fatherUI;

    public void SetUIGray(bool _isGray)
    {
        for (int i = 0; i < fatherUI.transform.childCount; i++)
        {
             fatherUI.GetComponent<UISpriteEx>().IsGray = (UISpriteEx.ColorGray)((_isGray == true) ? 1 : 0);            

            Transform childObj = fatherUI.transform.GetChild(i);
            UISpriteEx sprite = childObj.GetComponent<UISpriteEx>();
            if (sprite != null)
            {
                sprite.IsGray = (UISpriteEx.ColorGray)((_isGray == true) ? 1 : 0);            
            }
        }
    }
}
