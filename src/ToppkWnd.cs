/*
 * Main toppk window. It shows the player's ladder record, tier picture, tier label and star row
 * from the toppk manager's toppkData. It also wires buttons for the shop, the ranking list, rank
 * rewards, score rewards, and starting or cancelling matchmaking. Opening requests fresh data,
 * redraws at once from cached data, then redraws on each score update until the window closes.
 * Start and cancel are swapped locally on click and reset from isMatchToppk on every redraw.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToppkWnd : GUIBase {
    public UILabel unRankLabel;
    public UILabel myRankLabel;
    public UILabel myTotalTimes;
    public UILabel myWin;
    public UILabel myLose;
    public UILabel wingingLaebl;

    public GameObject shopBtn;
    public GameObject rankBtn;
    public GameObject rewardBtn;

    public UITexture picTex;
    public UILabel dunWeiLabel;
    public UIGrid starGird;
    public GameObject starPrefab;

    public GameObject rankScoreBtn;
    public UIButton startBtn;
    public UIButton cancelBtn;
    public UILabel numLabel;

    public GameObject firstRewardGo;
    public GameObject rankGo;
    public GameObject rankRewardGo;
    public GameObject scoreGo;

    private static UIEventListener.VoidDelegate asf;
    /// <summary>
    /// Star pool in which slot 0 is the star template and slot i stands for star i+1.
    /// </summary>
    List<GameObject> starList = new List<GameObject>();

    void Awake() {
        this.layer = GUIZLayer.NORMALWINDOW;
        this.mutualExclusion = true;
        if (shopBtn != null) {
            UIEventListener.Get(shopBtn).onClick = (GameObject go) => { GameCenter.uIMng.SwitchToUI(GUIType.TOPPKMALLWND, GUIType.NONE); };
        }
        if (rankBtn != null) {
            // Sends the rank request and shows the ranking panel at once; that panel fills again
            // when the list update arrives.
            UIEventListener.Get(rankBtn).onClick = (GameObject go) => {
                GameCenter.rankingMng.C2S_RequestRankDate(RankingDataType.Toppk);
                if (rankGo != null) {
                    rankGo.SetActive(true);
                }
            };
        }
        if (rewardBtn != null) {
            UIEventListener.Get(rewardBtn).onClick = (GameObject go) => {
                // Requests fresh toppkData before showing the rank reward panel, whose rank and
                // timer change on the next score event.
                GameCenter.toppkMng.C2S_GetToppkData();
                if (rankRewardGo != null) {
                    rankRewardGo.SetActive(true);
                }
            };
        }
        if (rankScoreBtn != null) {
            UIEventListener.Get(rankScoreBtn).onClick = (GameObject go) => {
                GameCenter.toppkMng.C2S_GetToppkRewardData();
                if (scoreGo != null) {
                    scoreGo.SetActive(true);
                }
            };
        }
        if (startBtn != null) {
            UIEventListener.Get(startBtn.gameObject).onClick = (GameObject go) => {
                // Three checks run in order. The first two take MathchToppk as a callback, and
                // only a false result moves on to the next check. If the guild check also returns
                // false, the match starts here; otherwise client message 417 is shown.
                bool isOldActLegal = GameCenter.dartMng.JugeActionIsLegal(() => { MathchToppk(); });
                if (!isOldActLegal) {
                    bool isLegalActiion = GameCenter.battleFieldMng.IsAbandonBattleMatch(() => { MathchToppk(); });
                    if (!isLegalActiion) {
                        bool isGuildAction = GameCenter.guildMng.IsGuildDungeonTeam();
                        if (!isGuildAction) {
                            MathchToppk();
                        }
                        else {
                            GameCenter.messageMng.AddClientMsg(417);
                        }
                    }
                }
            };
        }

        if (cancelBtn != null) {
            UIEventListener.Get(cancelBtn.gameObject).onClick = (GameObject go) => {
                // The buttons are swapped without waiting for a reply. RefreshWnd later sets them
                // again from isMatchToppk.
                GameCenter.toppkMng.C2S_MatchToppkCancle();
                if (startBtn != null) {
                    startBtn.gameObject.SetActive(true);
                }
                if (cancelBtn != null) {
                    cancelBtn.gameObject.SetActive(false);
                }
            };
        }
        if (starPrefab != null) {
            starPrefab.SetActive(false);
            starList.Add(starPrefab);
        }
    }

    /// <summary>
    /// Sends the match request and makes the same local swap as cancel, in the other direction.
    /// </summary>
    private void MathchToppk() {
        GameCenter.toppkMng.C2S_MatchToppk();
        if (startBtn != null) {
            startBtn.gameObject.SetActive(false);
        }
        if (cancelBtn != null) {
            cancelBtn.gameObject.SetActive(true);
        }
    }

    protected override void OnOpen() {
        base.OnOpen();
        // RefreshWnd runs now with the cached toppkData and again on each score update while open.
        GameCenter.toppkMng.C2S_GetToppkData();
        RefreshWnd();
        GameCenter.toppkMng.OnToppkScoreUpdate += RefreshWnd;
    }

    protected override void OnClose() {
        base.OnClose();
        GameCenter.toppkMng.OnToppkScoreUpdate -= RefreshWnd;
    }

    private void RefreshWnd() {
        if (startBtn != null) {
            startBtn.gameObject.SetActive(!GameCenter.toppkMng.isMatchToppk);
        }
        if (cancelBtn != null) {
            cancelBtn.gameObject.SetActive(GameCenter.toppkMng.isMatchToppk);
        }
        ToppkData toppkData = GameCenter.toppkMng.toppkData;
        if (toppkData != null) {
            if (unRankLabel != null) {
                // Rank 0 or above 100 shows the unranked label instead of the number. For example,
                // rank 37 shows the number and rank 150 the unranked label.
                unRankLabel.gameObject.SetActive(toppkData.MyRank > 100 || toppkData.MyRank == 0);
            }
            if (myRankLabel != null) {
                myRankLabel.gameObject.SetActive(toppkData.MyRank <= 100 && toppkData.MyRank != 0);
                myRankLabel.text = toppkData.MyRank.ToString();
            }
            if (myTotalTimes != null) {
                myTotalTimes.text = toppkData.TotalGames.ToString();
            }
            if (myWin != null) {
                myWin.text = toppkData.WinGames.ToString();
            }
            if (myLose != null) {
                myLose.text = toppkData.LoseGames.ToString();
            }
            if (wingingLaebl != null) {
                // Zero games is handled apart so no division by zero happens; 7 wins out of 20
                // games gives 35.0%.
                if (toppkData.TotalGames == 0) {
                    wingingLaebl.text = "0%";
                }
                else {
                    wingingLaebl.text = (((float)toppkData.WinGames / (float)toppkData.TotalGames) * 100).ToString("0.0") + "%";
                }
            }
            if (firstRewardGo != null) {
                // The first-reward marker shows only when FirstReward is 1.
                firstRewardGo.SetActive(toppkData.FirstReward == 1);
            }
            TopsscoreRef proRef = ConfigMng.Instance.GetToppkRef(toppkData.MyScore);
            if (proRef != null) {
                if (picTex != null) {
                    // Loaded by the tier's pic resource name; a failed load keeps the current
                    // texture.
                    Texture pic = exResources.GetResource(ResourceType.TEXTURE, proRef.pic) as Texture;
                    if (pic != null) {
                        picTex.mainTexture = pic;
                        pic = null;
                    }
                }
                if (dunWeiLabel != null) {
                    dunWeiLabel.text = proRef.label;
                }
                int starNum = 0;
                // Tier type 1 gets three star slots, and any other type gets five.
                if (proRef.type == 1) {
                    starNum = 3;
                }
                else {
                    starNum = 5;
                }
                // All slots are hidden first, so a drop from five slots to three leaves no extra
                // stars showing.
                for (int i = 0; i < starList.Count; i++) {
                    if (starList[i] != null) {
                        starList[i].SetActive(false);
                    }
                }
                if (starGird != null) {
                    starGird.maxPerLine = starNum;
                }
                for (int i = 0; i < starNum; i++) {
                    GameObject singleStarGo = null;
                    if (starList.Count <= i) {
                        singleStarGo = UnityEngine.Object.Instantiate(starPrefab) as GameObject;
                        singleStarGo.transform.parent = starGird.transform;
                        singleStarGo.transform.localPosition = Vector3.zero;
                        singleStarGo.transform.localScale = Vector3.one;
                        starList.Add(singleStarGo);
                    }
                    else {
                        singleStarGo = starList[i];
                    }
                    if (singleStarGo != null) {
                        singleStarGo.SetActive(true);
                        Transform starSp = singleStarGo.transform.FindChild("star1");
                        if (starSp != null) {
                            // A slot's star1 child shows when the tier's star count reaches that
                            // slot. For example, star 2 with five slots lights slots 0 and 1 and
                            // leaves slots 2 to 4 dark.
                            starSp.gameObject.SetActive(proRef.star >= i + 1);
                        }
                    }

                }
                if (starGird != null) {
                    starGird.Reposition();
                }
            }
        }
    }
}
