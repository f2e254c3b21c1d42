/*
 * Scrolls an NGUI scroll view 180 units left or right per arrow click with a SpringPanel
 * animation.
 */
using UnityEngine;
using System.Diagnostics.Contracts;

public class ButtonDrag : MonoBehaviour 
{
    public UIButton LeftButton;
    public UIButton RightButton;
    public UIScrollView Scro;
	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(LeftButton.gameObject).onClick = OnClickLeft;
        UIEventListener.Get(RightButton.gameObject).onClick = OnClickRight;
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}


    private void OnClickLeft(GameObject obj)
    {
        SpringPanel spri = Scro.GetComponent<SpringPanel>();
        Vector3 start = (spri != null && spri.enabled) ? spri.target : Scro.transform.localPosition;
        if (spri == null)
        {
            spri = Scro.gameObject.AddComponent<SpringPanel>();
        }
        // The new target is the spring's current target while it is running, otherwise the panel's
        // position, plus the offset, so quick clicks add up. A SpringPanel is added first; strength
        // 10 sets how fast it settles.
        SpringPanel.Begin(Scro.gameObject, new Vector3(-180, 0, 0) + start, 10f);

    }

    private void OnClickRight(GameObject obj)
    {
        SpringPanel spri = Scro.GetComponent<SpringPanel>();
        Vector3 start = (spri != null && spri.enabled) ? spri.target : Scro.transform.localPosition;
        if (spri == null)
        {
            spri = Scro.gameObject.AddComponent<SpringPanel>();
        }
        // Mirror of the left button with a +180 x offset.
        SpringPanel.Begin(Scro.gameObject, new Vector3(180, 0, 0) + start, 10f);

    }

}
