/*
 * Writes a buff description into its label, skipping when no label is assigned.
 */
using UnityEngine;

public class BUffDesUI : MonoBehaviour
{
    public UILabel showLabel;

    public void DesRefresh(string _info)
    {
        if(showLabel!=null)
        {
            showLabel.text = _info;
        }
    }
    
}
