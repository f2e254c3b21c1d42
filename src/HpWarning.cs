/*
 * Shows a low-health warning while the main player is outside a CITY scene and at or below 30%
 * health, and hides it inside the city.
 */
using UnityEngine;

public class HpWarning : MonoBehaviour
{
    public GameObject hp;

    void OnEnable()
    {
        if (hp != null && GameCenter.curMainPlayer != null)
        {
            hp.SetActive(false);
        }
    }

    void Update()
    {
        if (hp != null && GameCenter.curMainPlayer != null)
        {
            if (GameCenter.curGameStage.SceneType != SceneType.CITY)  //处不处于主城地图场景有关系
            {
                int maxHp = GameCenter.curMainPlayer.MaxHp;
                int curHp = GameCenter.curMainPlayer.curHp;
                // Clamped ratio: 250 of 1000 gives 0.25 and the warning shows, while 400 of 1000
                // gives 0.4 and it stays hidden.
                float thisValue = Mathf.Clamp01(((float)curHp / (float)maxHp));

                hp.SetActive(thisValue <= 0.3f);
            }
            else
            {
                // Inside the city it is only turned off when it is active, so it does not call
                // SetActive every frame.
                if (hp.activeSelf)
                {
                    hp.SetActive(false);
                }
            }
        }
    }
}
