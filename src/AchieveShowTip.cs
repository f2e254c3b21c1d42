/*
 * When enabled, shows the current achievement description in a label and makes a button deactivate
 * this object; if the achievement manager is null, it logs an error and skips both.
 */
using UnityEngine;

public class AchieveShowTip : MonoBehaviour {
    public UILabel achieve;
    public GameObject onclick;
    void Awake()
    {

    }

    void OnEnable() {
        if (GameCenter.achievementMng == null)
        {
            Debug.LogError("成就管理类有问题找王小明");
            return;
        }
        achieve.text = GameCenter.achievementMng.CurAchieveTotalInfo.CurAchieveDes;
        // Assigning with = instead of += replaces the earlier handler, so repeated enables never
        // stack Hide calls.
        UIEventListener.Get(onclick.gameObject).onClick = Hide;
    }

    void OnDisable()
    {
         
    }

    void Hide(GameObject _obj)
    {
        gameObject.SetActive(false);
    }
	void Refresh()
	{
	}
}
