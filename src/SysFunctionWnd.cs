/*
 * Announces a newly opened system function. SetTipID loads its config entry, shows a copy of the
 * background effect, the icon, title and description, and stops the main player. It then starts
 * ShowEffect. After delayTime the title hides and the icon tweens and spins toward the target
 * widget's position. After effectTime the window deactivates, the tweens are rewound, the current
 * system ID is finished and any follow-up guide ID is handed to the guide manager.
 */
using UnityEngine;
using System.Collections;

public class SysFunctionWnd : MonoBehaviour
{
    public UISprite sysFunIcon;
    public UISprite title;
    public UILabel titleName;
    public GameObject pos;
    public GameObject directionPos;
    public GameObject dragEffect;
    public GameObject backEffect;
    protected GameObject effect;
    private SysOpenRef refInfo;
    /// <summary>
    /// Seconds the title stays up before the flight. effectTime is the seconds allowed for the
    /// flight before the window closes.
    /// </summary>
    public float delayTime = 2;
    public float effectTime = 1;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetTipID(int ID)
    {
        refInfo = ConfigMng.Instance.GetSysOpenRef(ID);
        if (refInfo != null)
        {
            if (backEffect != null)
            {
                // The effect copy is reused across calls. Only the first call instantiates it, and
                // later calls just reposition and reactivate it.
                if (effect == null)
                {
                    effect = Instantiate(backEffect) as GameObject;
                }
                effect.transform.parent = backEffect.transform.parent;
                effect.transform.position = backEffect.transform.position;
                effect.transform.localScale = backEffect.transform.localScale;
                effect.SetActive(true);
            }

            GameCenter.curMainPlayer.StopForCheckMsg();
            if (sysFunIcon != null)
            {
                sysFunIcon.spriteName = refInfo.icon;
                sysFunIcon.MakePixelPerfect();
            }
            if (title != null)
            {
                title.gameObject.SetActive(true);
                title.MakePixelPerfect();
            }
            if (titleName != null)
            {
                titleName.text = refInfo.des;

            }
           
            // Each successful call starts its own coroutine. An unknown ID shows nothing and
            // leaves the player moving.
            StartCoroutine(ShowEffect());
        }
    }

    IEnumerator ShowEffect()
    {
        yield return new WaitForSeconds(delayTime);
        if (title != null)
        {
            title.gameObject.SetActive(false);
        }

        if (dragEffect != null)
        {
            dragEffect.SetActive(true);
        }

        if (pos != null)
        {
            TweenPosition tPos = pos.GetComponent<TweenPosition>();
            if (tPos != null)
            {
                tPos.ResetToBeginning();
                // directionPos acts as a converter. Its world position is set to the widget's
                // position, and its localPosition is then read as the tween's end point.
                directionPos.transform.position = GameCenter.newbieGuideMng.GetPosByWidgetID(refInfo.position);
                tPos.to = directionPos.transform.localPosition;
                tPos.PlayForward();
            }
            TweenRotation rPos = pos.GetComponent<TweenRotation>();
            if (rPos != null)
            {
                rPos.ResetToBeginning();
                rPos.PlayForward();
            }
        }
        yield return new WaitForSeconds(effectTime);
        // Code after this line still runs, because no further yield follows.
        gameObject.SetActive(false);

        if (pos != null)
        {
            TweenPosition tPos = pos.GetComponent<TweenPosition>();
            if (tPos != null)
            {
                tPos.ResetToBeginning();
                // Setting the end point equal to the start point keeps the rewound icon in place
                // until the next call sets a new target.
                tPos.to = tPos.from;
            }
            TweenRotation rPos = pos.GetComponent<TweenRotation>();
            if (rPos != null)
            {
                rPos.ResetToBeginning();
            }
        }
        GameCenter.mainPlayerMng.FinishCurSysID();
        // A guildId of 0 is skipped, so no guide is started.
        if (refInfo.guildId != 0)
        {
            GameCenter.newbieGuideMng.CurGuildInstanceID = refInfo.guildId;
        }
    }
}
