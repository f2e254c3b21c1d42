/*
 * Sets the icon and the positive or negative marker for one compact buff icon, skipping unassigned
 * fields.
 */
using UnityEngine;

public class BuffTitle : MonoBehaviour
{
    public UISprite buffIcon;
    public GameObject advBuff;
    public GameObject deBuff;

    public void FillBuff(BuffInfo info)
    {
        if (advBuff != null)
        {
            advBuff.SetActive(info.Positive);
        }

        if (deBuff != null)
        {
            deBuff.SetActive(!info.Positive);
        }

        if (buffIcon != null)
        {
            buffIcon.spriteName = info.IconName;
        }
        
    }
}
