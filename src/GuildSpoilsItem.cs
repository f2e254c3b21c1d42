/*
 * Draws one loot row for a reward of a guild dungeon. It looks up the guild's record for that
 * scene and item, then shows the player's queue position, the count held and the queue length. A
 * record whose position is 0 counts as not queued: the apply button is shown and the applied label
 * hidden. For a queued record, the record is handed to the callback. The apply button sends a
 * QUEUED request with the scene id and item id. The item icon is created once under uiFather and
 * refilled on later calls.
 */
using System;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 公会信物列表item
/// </summary>
public class GuildSpoilsItem : MonoBehaviour
{

    public UILabel nameLab;
    public UILabel positionLab;
    public UILabel hasItemLab;
    public UILabel queuedNumLab;
    public UILabel applyedLab;
    public UIButton applyBtn;
    public UIExGrid uiFather;


    protected ItemUI itemUI;

    private guild_trophy_list spoils;


    public void SetData(DropContentRef _data,int _sceneID, Action<guild_trophy_list> _callback)
    {
       
        //获取当前信物数量

        spoils = GameCenter.guildMng.MyGuildInfo.GetGuildSpoils(_sceneID,_data.rewardItemId);

        if (spoils != null)
        {
            positionLab.text = spoils.apply_position.ToString();
            hasItemLab.text = spoils.item_num.ToString();
            queuedNumLab.text = spoils.queued_num.ToString();
            applyBtn.gameObject.SetActive(spoils.apply_position == 0);
            applyedLab.gameObject.SetActive(spoils.apply_position != 0);
        }
        else
        {
            // With no record, the row shows zeros and offers the apply button.
            positionLab.text = "0";
            hasItemLab.text = "0";
            queuedNumLab.text = "0";
            applyBtn.gameObject.SetActive(true);
            applyedLab.gameObject.SetActive(false);
        }

        // The callback receives only records the player is already queued for.
        if (spoils != null && spoils.apply_position != 0 && _callback!=null)
        {
            _callback(spoils);
        }

        // The preview info serves both the name label and the item icon below.
        EquipmentInfo info = new EquipmentInfo(_data.rewardItemId, EquipmentBelongTo.PREVIEW);
        nameLab.text = info.ItemName;

        UIEventListener.Get(applyBtn.gameObject).onClick = delegate(GameObject obj)
        {

            // The scene id and item id are widened to ulong to fit the two-value request.
            GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.QUEUED, (ulong)_sceneID, (ulong)_data.rewardItemId);

        };

        if (uiFather != null)
        {
            // The icon is created only on the first fill and refilled afterwards, so refilling a
            // row does not add a second icon.
            if (itemUI == null)
            {
                ItemUI ui1 = ItemUI.CreatNew(uiFather, 1, null);

                ui1.FillInfo(info);
                itemUI = ui1;
            }
            else
            {
                itemUI.FillInfo(info);
            }
        }

    }





    public static GuildSpoilsItem CreateNew(Transform _parent)
    {
        GameObject mPrefab = null;

        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Society/Single_loot");
        mPrefab = Instantiate(prefab) as GameObject;

        mPrefab.transform.parent = _parent;
        mPrefab.transform.localPosition = Vector3.zero;
        mPrefab.transform.localScale = Vector3.one;
        mPrefab.SetActive(true);
        prefab = null;

        // If the prefab lacks the component, it is added, so callers always get a row.
        GuildSpoilsItem item = mPrefab.GetComponent<GuildSpoilsItem>();
        if (item == null)
        {
            item = mPrefab.AddComponent<GuildSpoilsItem>();
        }

        return item;



    }





}
