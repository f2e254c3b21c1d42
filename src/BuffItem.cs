/*
 * Renders one buff row with its name, positive or negative marker, icon, stack text and remaining
 * time, and stores the BuffInfo as its click parameter. Update refreshes the remaining time every
 * 30th frame rather than every frame.
 */
using UnityEngine;

public class BuffItem : MonoBehaviour {

    public UILabel buffName;
    public UISprite buffIcon;
    public GameObject advBuff;
    public GameObject deBuff;
    public UILabel buffContinue;
    public UILabel buffLevel;
    private BuffInfo buffInfo;
    
	void Update ()
    {
        if (Time.frameCount % 30 == 0)
            RefreshTime();
    }

    public void FillBuff(BuffInfo info,UIEventListener.VoidDelegate _callback)
    {
        buffInfo = info;
        if(buffName!=null)
        {
            buffName.text = info.Name;
        }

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

        if (buffLevel != null)
        {
            // Stack text is the buff count followed by replacement text entry 3. Without that
            // entry, the label keeps its old text.
            TextReplaceConfigRef cfg = ConfigMng.Instance.GetTextReplaceConfigRef(3);
            if (cfg != null)
            {
                buffLevel.text = info.Count + cfg.textReplace;
            }
        }
        if (buffContinue != null)
        {
            // Visibility is set only at fill time, so the timer label does not hide itself when
            // time later runs out.
            if (info.RestSeconds <= 0)
            {
                buffContinue.gameObject.SetActive(false);
            }
            else
            {
                buffContinue.gameObject.SetActive(true);
            }
        }
        RefreshTime();
        // Removing before adding keeps a reused row from calling the same handler twice.
        UIEventListener.Get(this.gameObject).onClick -= _callback;
        UIEventListener.Get(this.gameObject).onClick += _callback;
        UIEventListener.Get(this.gameObject).parameter = info;
        

    }
    void RefreshTime()
    {
        if (buffContinue != null&&buffInfo!=null)
        {
            buffContinue.text = buffInfo.RestSeconds + "S";
        }
    }

}
