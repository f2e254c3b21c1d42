/*
 * Top-layer dungeon damage board. On each damage update it shows the player's own damage, ranks
 * the shared damage list and fills one row per entry, up to the number of slots. Quitting sends a
 * dungeon quit request and closes this window. A scene state change to true closes the dungeon
 * settlement window.
 */
using UnityEngine;

public class DamageStatisticsWnd : GUIBase
{
    public GameObject quitBtn;
    public UILabel selfDamage;
    public UILabel[] playerName = new UILabel[5];
    public UILabel[] playerDamage = new UILabel[5];
    public GameObject[] tips;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = false;

        if (quitBtn != null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = ClickQuit;
        }
    }

    protected override void OnOpen()
    {        
        base.OnOpen();
    }

    protected override void OnClose()
    {        
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.battleFieldMng.OnBattleDamageInfoUpdate += Refresh;
            GameCenter.sceneMng.SceneStateChange += SceneStateChange;
        }
        else
        {
            GameCenter.battleFieldMng.OnBattleDamageInfoUpdate -= Refresh;
            GameCenter.sceneMng.SceneStateChange -= SceneStateChange;
        }
    }

    void ClickQuit(UnityEngine.GameObject _obj)
    {
        GameCenter.dungeonMng.C2S_RequestQuitDG();
        GameCenter.uIMng.ReleaseGUI(GUIType.DAMAGESTATISTICSWND);
    }

    void Refresh()
    {
        if (selfDamage != null)
        {
            // The "[b]" prefix makes NGUI render the label in bold.
            selfDamage.text = "[b]" + GameCenter.battleFieldMng.SelfDamage;
        }


        // Sorts the manager's list in place, so other readers also see the ranked order.
        GameCenter.battleFieldMng.battleDamageList.Sort(BattleDamageComparer.Instance);
        var list = GameCenter.battleFieldMng.battleDamageList;
        // Hides every tip row first and shows again only the rows that have an entry. Name and
        // damage labels keep their last text.
        Hide();

        for (int i=0;i<list.Count;++i)
        {
            // Each index check lets the list be longer than any of the slot arrays.
            if (i < tips.Length && tips[i] != null)
            {
                tips[i].SetActive(true);
            }

            if (i < playerName.Length && playerName[i] != null)
            {
                playerName[i].text = "[b]"+list[i].PlayerName;
            }
            if (i < playerDamage.Length && playerDamage[i] != null)
            {
                playerDamage[i].text = "[b]" + list[i].DamageValue;
            }
        }
    }

    void Hide()
    {
        for (int i=0;i<tips.Length;++i)
        {
            if (tips[i] != null)
            {
                tips[i].SetActive(false);
            }
        }
    }

    void SceneStateChange(bool _bool)
    {
        if (_bool)
        {
            GameCenter.uIMng.ReleaseGUI(GUIType.DUNGEONSETTLEMENT);
        }
    }
}
