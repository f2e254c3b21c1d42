/*
 * Fills in one row of a friend-panel history list: bold name and time labels, plus add, praise and
 * enemy markers whose visibility depends on the row's history state and on what the friend manager
 * reports about that name. There are two parallel paths. The MyFriendsInfo overloads query
 * GameCenter.myFriendMng and also wire a click callback for the whole row. The HistoryData
 * overloads query GameCenter.newMyFriendMng and also check whether the player is online before
 * offering praise. Each CreateNewHistory instantiates the row prefab under a parent and then calls
 * the matching HistorySetData. Clicking the add or praise button sends a request carrying the
 * row's name.
 */
using UnityEngine;
using System;

public class HistorySingle : MonoBehaviour
{

    public UILabel time;
    public UILabel personName;

    /// <summary>
    /// The click wiring at the end of each HistorySetData uses addBtn and praiseBtn without a null
    /// check, so both must be assigned, unlike the other widgets here.
    /// </summary>
    public UIButton addBtn;
    /// <summary>
    /// Shown in place of addBtn when the name is already a friend; every HistorySetData call hides
    /// it first.
    /// </summary>
    public UILabel hasAdd;
    /// <summary>
    /// addObj is the add area: shown for the AddFriends and Praise states and hidden for Enemy.
    /// addLab inside it is shown only for AddFriends.
    /// </summary>
    public GameObject addObj;
    public GameObject addLab;

    public UIButton praiseBtn;
    /// <summary>
    /// praiseLab is shown only for the Praise state, except where the HistoryData path hides it for
    /// AddFriends. hasPraise replaces praiseBtn once the manager reports the name as already
    /// praised.
    /// </summary>
    public GameObject praiseLab;
    public GameObject hasPraise;

    /// <summary>
    /// Hidden at the start of both the friend and non-friend branches, then shown again only when
    /// the state is Enemy.
    /// </summary>
    public GameObject enemyObj;

    /// <summary>
    /// Receives the row-wide callback, and only the MyFriendsInfo overload wires it.
    /// </summary>
    public GameObject historyObj;

    /// <summary>
    /// Sets the labels, then picks marker visibility from two inputs: whether the name is already a
    /// friend, and info.HistoryState. For any state value other than AddFriends, Praise or Enemy,
    /// only the friend-dependent markers change and the rest keep their earlier visibility.
    /// </summary>
    public void HistorySetData(MyFriendsInfo info,UIEventListener.VoidDelegate _callback)
    {
        if (personName != null)
        {
            // The [b] prefix is NGUI markup that renders the text in bold.
            personName.text = "[b]" + info.HistoryName;
        }
        if (time != null)
        {
            time.text = "[b]" + info.HistoryTime;
        }
        // Removing before adding keeps exactly one subscription when a pooled row is filled again,
        // so one click never fires the callback twice.
        UIEventListener.Get(historyObj).onClick -= _callback;
        UIEventListener.Get(historyObj).onClick += _callback;
        // Stores the data on the listener so the callback, which receives only the GameObject, can
        // read back which entry was clicked.
        UIEventListener.Get(historyObj).parameter = info;

        // Reset so a reused row does not keep the marker from a previous friend; the friend branch
        // turns it back on.
        if (hasAdd != null)
        {
            hasAdd.gameObject.SetActive(false);
        }
        // The lookup is by name only, so two entries with the same HistoryName always get the same
        // friend status.
        if (GameCenter.myFriendMng.CheckPlayerIsMyFriends(info.HistoryName))
        {
            if (addBtn != null)
            {
                addBtn.gameObject.SetActive(false);
            }
            if (hasAdd != null)
            {
                hasAdd.gameObject.SetActive(true);
            }
            if (enemyObj != null)
            {
                enemyObj.gameObject.SetActive(false);
            }
            // Even for an add entry, a friend row shows the add label with hasAdd instead of
            // addBtn, since addBtn was hidden above.
            if (info.HistoryState == HistoryState.AddFriends)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(true);
                }
                if (praiseBtn != null)
                {
                    praiseBtn.gameObject.SetActive(false);
                }
                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(false);
                }
            }
            if (info.HistoryState == HistoryState.Praise)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(false);
                }
                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(true);
                }
                // Shows either the praise button or the already-praised marker, never both.
                if (GameCenter.myFriendMng.CheckPlayerIsPraiseByName(info.HistoryName))
                {
                    if (praiseBtn != null)
                    {
                        praiseBtn.gameObject.SetActive(false);
                    }
                    if (hasPraise != null)
                    {
                        hasPraise.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (praiseBtn != null)
                    {
                        praiseBtn.gameObject.SetActive(true);
                    }
                    if (hasPraise != null)
                    {
                        hasPraise.gameObject.SetActive(false);
                    }
                }
            }
            if (info.HistoryState == HistoryState.Enemy)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(false);
                }
                if (enemyObj != null)
                {
                    enemyObj.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // For a non-friend, addBtn is shown for both AddFriends and Praise entries, while
            // praiseBtn and hasPraise are hidden. Praising is only offered on friend rows.
            if (enemyObj != null)
            {
                enemyObj.gameObject.SetActive(false);
            }
            // Example: a stranger with an AddFriends entry ends up with addObj, addLab and addBtn
            // visible and every praise widget hidden.
            if (info.HistoryState == HistoryState.AddFriends)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(true);
                }
                if (addBtn != null)
                {
                    addBtn.gameObject.SetActive(true);
                }
                if (praiseBtn != null)
                {
                    praiseBtn.gameObject.SetActive(false);
                }
                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(false);
                }
                if (hasPraise != null)
                {
                    hasPraise.gameObject.SetActive(false);
                }
            }
            if (info.HistoryState == HistoryState.Praise)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(false);
                }
                if (addBtn != null)
                {
                    addBtn.gameObject.SetActive(true);
                }
                if (praiseBtn != null)
                {
                    praiseBtn.gameObject.SetActive(false);
                }
                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(true);
                }
                if (hasPraise != null)
                {
                    hasPraise.gameObject.SetActive(false);
                }
            }
            if (info.HistoryState == HistoryState.Enemy)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(false);
                }
                if (enemyObj != null)
                {
                    enemyObj.gameObject.SetActive(true);
                }
            }
        }

        // Plain assignment replaces any earlier handler, so refilling the row swaps in the new
        // name instead of sending several requests. The lambda captures this call's info.
        UIEventListener.Get(addBtn.gameObject).onClick = delegate(GameObject x)
        {
            GameCenter.myFriendMng.C2S_RequestAddSearch(info.HistoryName);
        };

        UIEventListener.Get(praiseBtn.gameObject).onClick = delegate(GameObject x)
        {
        };
    }

    /// <summary>
    /// Builds one row under _parent from the GUI prefab and fills it. The returned component
    /// belongs to the new object, which the caller must destroy when the list is rebuilt.
    /// </summary>
    public static HistorySingle CreateNewHistory(MyFriendsInfo info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        GameObject tempObj = null;
        UnityEngine.Object resource = exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_historyBar");
        tempObj = UnityEngine.Object.Instantiate(resource) as GameObject;
        resource = null;
        // Setting transform.parent keeps the world position, so the local position and scale are
        // reset afterwards to sit at the parent's origin at unit scale.
        tempObj.transform.parent = _parent;
        tempObj.SetActive(true);
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;

        // Falls back to adding the component when the prefab lacks it. In that case none of the
        // inspector fields are assigned.
        HistorySingle time = tempObj.GetComponent<HistorySingle>();
        if (time == null)
        {
            time = tempObj.AddComponent<HistorySingle>();
        }

        time.HistorySetData(info, _callback);

        return time;
    }

    /// <summary>
    /// Same layout rules as the MyFriendsInfo overload, with three differences: it queries
    /// GameCenter.newMyFriendMng, wires no row-wide callback, and gives friend rows in the
    /// AddFriends state the praise button as well.
    /// </summary>
    public void HistorySetData(HistoryData info)
    {
        if (personName != null)
        {
            personName.text = "[b]" + info.historyName;
        }
        if (time != null)
        {
            time.text = "[b]" + info.historyTime;
        }
    
        if (hasAdd != null)
        {
            hasAdd.gameObject.SetActive(false);
        }
        if (GameCenter.newMyFriendMng.CheckPlayerIsMyFriends(info.historyName))
        {
            if (addBtn != null)
            {
                addBtn.gameObject.SetActive(false);
            }
            if (hasAdd != null)
            {
                hasAdd.gameObject.SetActive(true);
            }
            if (enemyObj != null)
            {
                enemyObj.gameObject.SetActive(false);
            }
            if (info.historyState == HistoryState.AddFriends)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(true);
                }

                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(false);
                }
                // Unlike the MyFriendsInfo path, a friend's AddFriends entry also offers praise,
                // with praiseLab hidden and either praiseBtn or hasPraise shown.
                if (GameCenter.newMyFriendMng.CheckPlayerIsPraiseByName(info.historyName))
                {
                    if (praiseBtn != null)
                    {
                        praiseBtn.gameObject.SetActive(false);
                    }
                    if (hasPraise != null)
                    {
                        hasPraise.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (praiseBtn != null)
                    {
                        praiseBtn.gameObject.SetActive(true);
                    }
                    if (hasPraise != null)
                    {
                        hasPraise.gameObject.SetActive(false);
                    }
                }
            }
            if (info.historyState == HistoryState.Praise)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(false);
                }
                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(true);
                }
                // Three outcomes for a friend's Praise entry. If already praised, hasPraise is
                // shown. If not praised but online, praiseBtn is shown. If offline, neither is
                // shown.
                if (GameCenter.newMyFriendMng.CheckPlayerIsPraiseByName(info.historyName))
                {
                    if (praiseBtn != null)
                    {
                        praiseBtn.gameObject.SetActive(false);
                    }
                    if (hasPraise != null)
                    {
                        hasPraise.gameObject.SetActive(true);
                    }
                }
                else if (GameCenter.newMyFriendMng.CheckPlayerIsOnlineByName(info.historyName))
                {
                    if (praiseBtn != null)
                    {
                        praiseBtn.gameObject.SetActive(true);
                    }
                    if (hasPraise != null)
                    {
                        hasPraise.gameObject.SetActive(false);
                    }
                }
                else
                {
                    // An offline friend who has not been praised gets no praise control and no
                    // praised marker.
                    if (praiseBtn != null)
                    {
                        praiseBtn.gameObject.SetActive(false);
                    }
                    if (hasPraise != null)
                    {
                        hasPraise.gameObject.SetActive(false);
                    }
                }

            }
            if (info.historyState == HistoryState.Enemy)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(false);
                }
                if (enemyObj != null)
                {
                    enemyObj.gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // Same non-friend rules as the other overload: praise widgets hidden, addBtn shown for
            // AddFriends and Praise entries.
            if (enemyObj != null)
            {
                enemyObj.gameObject.SetActive(false);
            }
            if (info.historyState == HistoryState.AddFriends)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(true);
                }
                if (addBtn != null)
                {
                    addBtn.gameObject.SetActive(true);
                }
                if (praiseBtn != null)
                {
                    praiseBtn.gameObject.SetActive(false);
                }
                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(false);
                }
                if (hasPraise != null)
                {
                    hasPraise.gameObject.SetActive(false);
                }
            }
            if (info.historyState == HistoryState.Praise)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(true);
                }
                if (addLab != null)
                {
                    addLab.gameObject.SetActive(false);
                }
                if (addBtn != null)
                {
                    addBtn.gameObject.SetActive(true);
                }
                if (praiseBtn != null)
                {
                    praiseBtn.gameObject.SetActive(false);
                }
                if (praiseLab != null)
                {
                    praiseLab.gameObject.SetActive(true);
                }
                if (hasPraise != null)
                {
                    hasPraise.gameObject.SetActive(false);
                }
            }
            if (info.historyState == HistoryState.Enemy)
            {
                if (addObj != null)
                {
                    addObj.gameObject.SetActive(false);
                }
                if (enemyObj != null)
                {
                    enemyObj.gameObject.SetActive(true);
                }
            }
        }

        // These handlers send their requests through GameCenter.myFriendMng by name, even though
        // visibility above was decided through newMyFriendMng. Assigning with = replaces the
        // previous handlers on a refilled row.
        UIEventListener.Get(addBtn.gameObject).onClick = delegate(GameObject x)
        {
            GameCenter.myFriendMng.C2S_RequestAddSearch(info.historyName);
        };

        UIEventListener.Get(praiseBtn.gameObject).onClick = delegate(GameObject x)
        {
            GameCenter.myFriendMng.C2S_AskNamePraise(info.historyName);
        };
    }

    /// <summary>
    /// Same construction as the MyFriendsInfo factory, but it takes no callback, so the row body
    /// itself has no click handling.
    /// </summary>
    public static HistorySingle CreateNewHistory(HistoryData info, Transform _parent)
    {
        GameObject tempObj = null;
        UnityEngine.Object resource = exResources.GetResource(ResourceType.GUI, "Friend_pane/Single_historyBar");
        tempObj = UnityEngine.Object.Instantiate(resource) as GameObject;
        resource = null;
        tempObj.transform.parent = _parent;
        tempObj.SetActive(true);
        tempObj.transform.localPosition = Vector3.zero;
        tempObj.transform.localScale = Vector3.one;

        // Uses the same GetComponent/AddComponent fallback as the other factory.
        HistorySingle time = tempObj.GetComponent<HistorySingle>();
        if (time == null)
        {
            time = tempObj.AddComponent<HistorySingle>();
        }

        time.HistorySetData(info);

        return time;
    }
}
