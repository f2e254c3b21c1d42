/*
 * Runs a window for one relic with two panels, one for levelling it up and one for restoring
 * (fixing) it. OnEnable takes the relic manager's current relic info and calls Refresh, which
 * fills each widget that is set. Awake also hooks Refresh to the manager's up-or-fix event, and
 * OnDestroy unhooks it. The button handlers check local counts, show a client message for each
 * shortfall and send requests through the relic manager; they never write to curInfo themselves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NRelicUpWnd : GUIBase
{
	public UILabel relicName;

	public UITexture relicTextrue;

	public GameObject relicStoryBtn;

	public GameObject relicStoryParent;

	public UILabel relicStory;

	public UIGrid relicProterty;

	public UILabel relicLv;

	public UISlider relicUpSlider;

	public UILabel relicUpNum;

	public GameObject relicUpBtn;

	public GameObject isRelicLvMax;

	public UILabel relicSkill;

	public GameObject relicAtive;

	public GameObject relicActiveBtn;

	public GameObject relicActivedBtn;

	public GameObject swtichBtn;

	public GameObject swtichBtnRedPoint;

	public UISpriteEx swtichSprite;

	public UILabel swtichLev;

	public GameObject upRelic;

	public GameObject fixRelic;

	public GameObject close;

	public ItemUI fristItem;

	public UILabel fristName;

	public UILabel fristNum;

	public ItemUI secondItem;

	public UILabel secondName;

	public UILabel secondNum;

	public UILabel fixCost;

	public UILabel curPlan;

	public UILabel nextPlan;

	public UILabel curProterty;

	public UILabel nextProterty;

	public GameObject fixBtn;

	public GameObject notFullFix;

	public GameObject fullFix;

	public UILabel fixedRelicName;

	public UILabel fixedRelicInfo;

	public UILabel protertyPer;

	public UILabel thisis;

	public UISortBehavior upEffect;

	public GameObject fixMax;

	/// <summary>
	/// Assigned only in OnEnable, so refreshes fired by the manager's event reuse the same
	/// reference. Every handler except close reads it directly.
	/// </summary>
	private RelicInfo curInfo;

	/// <summary>
	/// Property rows keyed by their index in PropList. Each row is created once and then refilled
	/// on later refreshes; rows whose index is past the current list length are left as they are.
	/// </summary>
	private Dictionary<int, RelicUpPropItem> items = new Dictionary<int, RelicUpPropItem>();

	/// <summary>
	/// Listeners are added with += here, once per component lifetime. The switch button is the
	/// exception: Refresh wires it, because whether it is clickable depends on the relic level.
	/// </summary>
	private void Awake()
	{
		if (relicStoryBtn != null)
		{
			UIEventListener.Get(relicStoryBtn).onClick += OnStory;
		}
		if (relicUpBtn != null)
		{
			UIEventListener.Get(relicUpBtn).onClick += OnUpRelic;
		}
		if (relicAtive != null)
		{
			UIEventListener.Get(relicAtive).onClick += OnActiveRelic;
		}
		if (close != null)
		{
			UIEventListener.Get(close).onClick += OnCloseChosenRelic;
		}
		if (fixBtn != null)
		{
			UIEventListener.Get(fixBtn).onClick += OnFixRelic;
		}
		if (swtichBtnRedPoint != null)
		{
			swtichBtnRedPoint.SetActive(false);
		}
		if (GameCenter.relicMng != null)
		{
			// Paired with the removal in OnDestroy. Without that removal, the manager's event
			// would keep a reference to this destroyed window and keep calling into it.
			GameCenter.relicMng.OnUpOrFixRelicEvent += Refresh;
		}
	}

	private void OnEnable()
	{
		if (GameCenter.relicMng != null)
		{
			curInfo = GameCenter.relicMng.CurRelicInfo;
		}
		Refresh();
	}

	private void OnDestroy()
	{
		if (GameCenter.relicMng != null)
		{
			GameCenter.relicMng.OnUpOrFixRelicEvent -= Refresh;
		}
	}

	/// <summary>
	/// Rebuilds the whole display from curInfo: name, picture, property rows, level, level-up
	/// progress, skill text, activation buttons and switch button, then either the fix costs or the
	/// fully-restored panel. It does nothing when curInfo is null.
	/// </summary>
	private void Refresh()
	{
		if (curInfo != null)
		{
			if (relicName != null)
			{
				relicName.text = curInfo.Name;
			}
			if (relicTextrue != null)
			{
				Texture texture = exResources.GetResource(ResourceType.TEXTURE, curInfo.RelicPic) as Texture;
				if (texture != null)
				{
					relicTextrue.mainTexture = texture;
				}
			}
			if (relicProterty != null)
			{
				for (int i = 0; i < curInfo.PropList.Count; i++)
				{
					if (!items.ContainsKey(i))
					{
						RelicUpPropItem value = RelicUpPropItem.CreateRelicProp(curInfo, relicProterty.transform, i);
						items.Add(i, value);
					}
					else
					{
						items[i].SetDataOpen(curInfo, i);
					}
				}
				// Reposition lays out any rows that were just created under the grid.
				relicProterty.Reposition();
			}
			if (relicLv != null)
			{
				relicLv.text = curInfo.ServerLv.ToString();
			}
			if (relicUpSlider != null && relicUpNum != null)
			{
				// Below the max level the label shows debris against cost. For example, 30 owned
				// and 50 needed gives "30/50" and a slider value of 0.6. Counts above the cost
				// clamp the slider at 1.
				if (curInfo.ServerLv < curInfo.MaxLev)
				{
					relicUpNum.text = "[b]" + curInfo.ServerDebrisNum + "/" + curInfo.UpNeedNum;
					isRelicLvMax.SetActive(false);
					relicUpBtn.SetActive(true);
					if (curInfo.ServerDebrisNum > curInfo.UpNeedNum)
					{
						relicUpSlider.value = 1f;
					}
					else
					{
						relicUpSlider.value = (float)curInfo.ServerDebrisNum / curInfo.UpNeedNum;
					}
				}
				else
				{
					relicUpNum.text = "[b]" + curInfo.ServerDebrisNum + "/Max";
					relicUpSlider.value = 1f;
					isRelicLvMax.SetActive(true);
					relicUpBtn.SetActive(false);
				}
			}
			if (relicSkill != null)
			{
				// The skill text comes from the level-skill table keyed by relic ID and server
				// level. If no row matches, the label keeps its previous text.
				RelicLevelSkillStepRef relicLevelSkillRefTable = ConfigMng.Instance.GetRelicLevelSkillRefTable(curInfo.ID, curInfo.ServerLv);
				if (relicLevelSkillRefTable != null)
				{
					PassiveSkillRef passiveSkillRef = ConfigMng.Instance.GetPassiveSkillRef(relicLevelSkillRefTable.skillId);
					relicSkill.text = "[b]" + passiveSkillRef.des;
				}
			}
			if (relicActiveBtn != null && relicActivedBtn != null)
			{
				// Exactly one of these two buttons is visible. OnActiveRelic uses which one is
				// visible to choose between the activate and deactivate requests.
				relicActiveBtn.SetActive(GameCenter.relicMng.ShowActId != curInfo.ID);
				relicActivedBtn.SetActive(GameCenter.relicMng.ShowActId == curInfo.ID);
			}
			if (swtichBtn != null)
			{
				// The switch to the fix panel unlocks once ServerLv reaches OpenLv. Below that,
				// the button is grayed out, shows the required level and has its click handler
				// cleared.
				if (curInfo.ServerLv >= curInfo.OpenLv)
				{
					swtichBtnRedPoint.SetActive(curInfo.RelicCanFix);
					swtichSprite.IsGray = UISpriteEx.ColorGray.normal;
					swtichLev.gameObject.SetActive(false);
					// Plain assignment replaces the handler, so repeated refreshes never stack
					// duplicate OnSwitch calls.
					UIEventListener.Get(swtichBtn).onClick = OnSwitch;
				}
				else
				{
					swtichBtnRedPoint.SetActive(false);
					swtichSprite.IsGray = UISpriteEx.ColorGray.Gray;
					swtichLev.text = curInfo.OpenLv + " ";
					swtichLev.gameObject.SetActive(true);
					UIEventListener.Get(swtichBtn).onClick = null;
				}
			}
			if (notFullFix != null && fullFix != null)
			{
				// While the fix level is below MaxFixLv, the material and gold costs are shown.
				// Otherwise the fully-restored summary is shown.
				if (curInfo.CurFixLv < curInfo.MaxFixLv)
				{
					notFullFix.SetActive(true);
					fullFix.SetActive(false);
					if (fristName != null && fristNum != null)
					{
						EquipmentInfo equipmentInfo = new EquipmentInfo(curInfo.FixItemID, EquipmentBelongTo.PREVIEW);
						if (equipmentInfo != null)
						{
							if (fristItem != null)
							{
								fristItem.FillInfo(equipmentInfo);
							}
							fristName.text = equipmentInfo.ItemName;
							// The count turns red when the inventory is short. For example, 3
							// owned against 5 needed gives "[b][FF0000]3/5".
							if (GameCenter.inventoryMng.GetNumberByType(equipmentInfo.EID) >= curInfo.FixItemNum)
							{
								fristNum.text = "[b]" + GameCenter.inventoryMng.GetNumberByType(equipmentInfo.EID) + "/" + curInfo.FixItemNum;
							}
							else
							{
								fristNum.text = "[b][FF0000]" + GameCenter.inventoryMng.GetNumberByType(equipmentInfo.EID) + "/" + curInfo.FixItemNum;
							}
						}
						EquipmentInfo equipmentInfo2 = new EquipmentInfo(curInfo.FixChipID, EquipmentBelongTo.PREVIEW);
						if (equipmentInfo2 != null)
						{
							if (secondItem != null)
							{
								secondItem.FillInfo(equipmentInfo2);
							}
							secondName.text = equipmentInfo2.ItemName;
							// The second material is counted from ServerDebrisNum, the same debris
							// count that the level-up progress uses.
							if (curInfo.ServerDebrisNum >= curInfo.FixChipNum)
							{
								secondNum.text = "[b]" + curInfo.ServerDebrisNum + "/" + curInfo.FixChipNum;
							}
							else
							{
								secondNum.text = "[b][FF0000]" + curInfo.ServerDebrisNum + "/" + curInfo.FixChipNum;
							}
						}
						if (curInfo.CurFixLv <= 0)
						{
							curPlan.text = curInfo.Protrty + "%";
							nextPlan.text = curInfo.NextProtrty + "%";
							curProterty.text = curInfo.Protrty + "%";
							nextProterty.text = curInfo.NextProtrty + "%";
							fixCost.text = curInfo.GoldNum.ToString();
						}
						else
						{
							curPlan.text = curInfo.Protrty + "%";
							nextPlan.text = curInfo.NextProtrty + "%";
							curProterty.text = curInfo.Protrty + "%";
							nextProterty.text = curInfo.NextProtrty + "%";
							fixCost.text = curInfo.GoldNum.ToString();
						}
					}
					return;
				}
				notFullFix.gameObject.SetActive(false);
				fullFix.gameObject.SetActive(true);
				if (fixMax != null)
				{
					fixMax.SetActive(true);
				}
				fixedRelicName.text = "[b]" + curInfo.Name + ":完整复原";
				fixedRelicInfo.text = "[b]" + curInfo.Describe;
				// CurFixLv is shown directly as a percentage value.
				protertyPer.text = "[b]" + curInfo.CurFixLv + "%";
			}
		}
	}

	/// <summary>
	/// Refills the story text on every click and toggles whether the story panel is shown.
	/// </summary>
	private void OnStory(GameObject gg)
	{
		if (relicStory != null && relicStoryParent != null)
		{
			relicStory.text = curInfo.Description;
			relicStoryParent.SetActive(!relicStoryParent.activeSelf);
		}
	}

	/// <summary>
	/// When debris is short, message 12 is shown with the debris item's name. Otherwise a copy of
	/// the effect template is sorted in front of the thisis widget and parented under this window,
	/// and then the level-up request is sent.
	/// </summary>
	private void OnUpRelic(GameObject gg)
	{
		if (curInfo.ServerDebrisNum < curInfo.UpNeedNum)
		{
			EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(curInfo.FixChipID);
			if (equipmentRef != null)
			{
				GameCenter.messageMng.AddClientMsg(12, equipmentRef.name);
			}
		}
		else
		{
			if (upEffect != null)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(upEffect.gameObject);
				UISortBehavior component = gameObject.GetComponent<UISortBehavior>();
				component.panel = GetComponent<UIPanelEx>();
				component.widgetInFrontOfMe = thisis;
				gameObject.transform.SetParent(base.transform, false);
				gameObject.SetActive(true);
			}
			GameCenter.relicMng.C2S_RequestUpRelic(curInfo.ID);
		}
	}

	/// <summary>
	/// The choice between the two requests depends on button visibility, which Refresh sets from
	/// ShowActId.
	/// </summary>
	private void OnActiveRelic(GameObject gg)
	{
		if (relicActiveBtn.activeSelf)
		{
			GameCenter.relicMng.C2S_RequesSkillAct(curInfo.ID);
		}
		else
		{
			GameCenter.relicMng.C2S_RequesDisAct(curInfo.ID);
		}
	}

	/// <summary>
	/// Flips each panel's active state on its own. Because of this, the two panels stay opposite
	/// only if they start opposite.
	/// </summary>
	private void OnSwitch(GameObject gg)
	{
		Debug.LogWarning("升级界面：" + upRelic.activeSelf + "-------修复界面:" + fixRelic.activeSelf);
		if (upRelic != null && fixRelic != null)
		{
			if (fixRelic.activeSelf)
			{
				fixRelic.SetActive(false);
			}
			else
			{
				fixRelic.SetActive(true);
			}
			if (upRelic.activeSelf)
			{
				upRelic.SetActive(false);
			}
			else
			{
				upRelic.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Closing is done through the UI manager by GUI type, not by deactivating this object.
	/// </summary>
	private void OnCloseChosenRelic(GameObject gg)
	{
		GameCenter.uIMng.ReleaseGUI(GUIType.RELICUP);
	}

	/// <summary>
	/// Each shortage (debris, fix item, gold) produces its own message, so one click can show up to
	/// three. The fix request is sent only when all three checks pass.
	/// </summary>
	private void OnFixRelic(GameObject gg)
	{
		EquipmentInfo equipmentInfo = new EquipmentInfo(curInfo.FixItemID, EquipmentBelongTo.PREVIEW);
		if (curInfo.FixChipNum > curInfo.ServerDebrisNum)
		{
			EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(curInfo.FixChipID);
			if (equipmentRef != null)
			{
				GameCenter.messageMng.AddClientMsg(12, equipmentRef.name);
			}
		}
		if (curInfo.FixItemNum > GameCenter.inventoryMng.GetNumberByType(equipmentInfo.EID))
		{
			EquipmentRef equipmentRef2 = ConfigMng.Instance.GetEquipmentRef(curInfo.FixItemID);
			if (equipmentRef2 != null)
			{
				GameCenter.messageMng.AddClientMsg(12, equipmentRef2.name);
			}
		}
		if (curInfo.GoldNum > GameCenter.curMainPlayer.actorInfo.GoldCount)
		{
			GameCenter.messageMng.AddClientMsg(12, "金币");
		}
		// The inventory count is queried again here rather than reused from the check above.
		if (curInfo.FixChipNum <= curInfo.ServerDebrisNum && curInfo.FixItemNum <= GameCenter.inventoryMng.GetNumberByType(equipmentInfo.EID) && curInfo.GoldNum <= GameCenter.curMainPlayer.actorInfo.GoldCount)
		{
			GameCenter.relicMng.C2S_RequireFix(curInfo.ID);
		}
	}
}
