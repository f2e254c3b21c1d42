/*
 * Fills one row of the toppk ranking list from a server ranklist entry: medal sprites for ranks 1
 * to 3, a number label from rank 4 on, the tier label looked up from lev, the player name, and
 * fighting shown as a percentage.
 */
using UnityEngine;

public class ToppkRankSingleUI : MonoBehaviour {
    public UILabel rankLabel;
    public UILabel playerName;
    public UILabel scoreLabel;
    public UILabel winLabel;
    public UISprite oneSp;
    public UISprite twoSp;
    public UISprite threeSp;

    public void RefrshSingle(st.net.NetBase.ranklist _data) {
        if (_data != null) {
            if (oneSp != null) {
                oneSp.gameObject.SetActive(_data.rank == 1);
            }
            if (twoSp != null) {
                twoSp.gameObject.SetActive(_data.rank == 2);
            }
            if (threeSp != null) {
                threeSp.gameObject.SetActive(_data.rank == 3);
            }
            if (rankLabel != null) {
                // A rank of 0 or below hides the number label and all three sprites.
                rankLabel.gameObject.SetActive(_data.rank >= 4);
                rankLabel.text = _data.rank.ToString();
            }
            TopsscoreRef proRef = ConfigMng.Instance.GetToppkRef((int)_data.lev);
            if (proRef != null && scoreLabel != null) {
                scoreLabel.text = proRef.label;
            }
            if (playerName != null) {
                playerName.text = _data.name;
            }
            if (winLabel != null) {
                // Divided by ten, so a fighting value of 625 shows as 62.5%.
                winLabel.text = (_data.fighting / 10.0f) + "%";
            }
        }
    }
}
