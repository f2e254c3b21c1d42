/*
 * Fills the gem slots of an equipment tooltip, either from the previewed player's data or from the
 * local player's gem data, each looked up by the item's slot.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 钻石提示
/// </summary>
public class DiamondTip : MonoBehaviour {

    public DiamondTipUI[] diamondTipUI;

    void Awake()
    {
    }
	
	void OnEnable()
    {
	}

    void OnDisable()
    {
    }

	/// <summary>
	/// 刷新
	/// </summary>
	/// <param name="_info">装备的数据</param>
	public void Refresh(EquipmentInfo _info)
    {
		if (_info == null)
        {
			Debug.LogError("_info=null");
            return;
        }
        
		if(GameCenter.previewManager.CurAskPlayerInfo == null)
		{
			Debug.LogError("GameCenter.previewManager.CurAskPlayerInfo=null");
			return;
		}
		
		// Slot view i gets the i-th gem, or null when there are fewer gems, so with three views
		// and two gems the third shows as locked; a null list leaves the views unchanged.
		List<DiamondServerData> mListDatas = GameCenter.previewManager.CurAskPlayerInfo.GetDiamondDataAlongSlot(_info.Slot);
        if (mListDatas != null)
        {
			for (int i = 0; i < diamondTipUI.Length; i++)
			{
				if (diamondTipUI[i] != null)
				{
					diamondTipUI[i].Refresh(i < mListDatas.Count ? mListDatas[i] : null);
				}
			}
        }
    }
	//刷新主角
	public void RefreshMainPlayer(EquipmentInfo _info)
	{
		if (_info == null)
		{
			Debug.LogError("_info=null");
			return;
		}
		// Same filling rule as Refresh, but no preview data is needed.
		List<DiamondServerData> mListDatas = GameCenter.gemMng.GetDiamondDataAlongSlot(_info.Slot);
		if (mListDatas != null)
		{
			for (int i = 0; i < diamondTipUI.Length; i++)
			{
				if (diamondTipUI[i] != null)
				{
					diamondTipUI[i].Refresh(i < mListDatas.Count ? mListDatas[i] : null);
				}
			}
		}
	}
}
