/*
 * Drives the newbie guide. It loads guide definitions from config and listens for main-task and
 * level changes. On each change it starts every guide not yet done whose task, task state and
 * level requirement match. Starting a guide goes through the CurGuildInstanceID setter, which
 * marks the guide done and raises DoGuide. UI code registers its clickable widgets by instanceID,
 * so guide listeners can look up their positions and sizes and simulate clicks on them. The
 * instance must be built or reused through CreateNew, which removes old subscriptions before Init
 * adds them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using st.net.NetBase;
using Framework.UtilTools;
using Framework.ManagerTools;
using UnityEngine;

public class NewbieGuideMng
{
	/// <summary>
	/// Guide definitions keyed by guide id. InitGuide fills this from config and Init empties it.
	/// </summary>
	Dictionary<int, NewGuideRef> newbieGuideDic = new Dictionary<int, NewGuideRef>();
	/// <summary>
	/// Ids of guides already started, which UpdateNewFun skips. The setter appends without
	/// checking, so an id can appear more than once.
	/// </summary>
	List<int> haveDoneGuide = new List<int>();
	/// <summary>
	/// Widgets registered for guiding, keyed by instanceID. Only the first widget registered under
	/// an ID is kept until it is deleted.
	/// </summary>
	Dictionary<int, UIInstanceCtrl> newGuideWidget = new Dictionary<int, UIInstanceCtrl>();
	
	#region 全局事件
	public System.Action SkipGuideEvent;
	public System.Action UpdateGuide;
	public System.Action<int> DoGuide;
	public System.Action OpenLittleMap;
	public System.Action SetTaskTeamToggle;
	public System.Action<string> OnLoginAdvertEvent;
	/// <summary>
	/// Id of the running guide. 0 means none, which IsInGuide and the AddWidget methods test for.
	/// </summary>
	private int curGuildInstanceID = 0;
	private int curStep = 0;
	protected bool canOpenWelcomeWnd = false;
	#endregion
	
	#region 工厂方法
	/// <summary>
	/// Returns the shared instance and creates one only when GameCenter has none. A reused instance
	/// runs UnRegist first, so Init does not subscribe its task and level handlers a second time.
	/// </summary>
	public static NewbieGuideMng CreateNew(MainPlayerMng mng)
	{
		if(GameCenter.newbieGuideMng==null)
		{
			NewbieGuideMng newMng = new NewbieGuideMng();
			newMng.Init(mng);
			return newMng;
		}
		GameCenter.newbieGuideMng.UnRegist(mng);
		GameCenter.newbieGuideMng.Init(mng);
		return GameCenter.newbieGuideMng;
	}
	#endregion
	
	/// <summary>
	/// Clears guide data and progress, then hooks task updates, new tasks, player base-attribute
	/// changes and the static player-creation event. The guide dictionary stays empty until
	/// InitGuide runs on OnCreateNew.
	/// </summary>
	private void Init(MainPlayerMng mng)
	{
		newbieGuideDic.Clear();
		haveDoneGuide.Clear();
		CanOpenLoginAdvertWnd = true;
		GameCenter.taskMng.updateSingleTask += this.TaskNewbieGuide;
		GameCenter.taskMng.AddNewTask += this.TaskNewbieGuide;
		mng.MainPlayerInfo.OnBaseUpdate += LvNewbieGuide;
		MainPlayerMng.OnCreateNew += InitGuide;
	}
	
	private void UnRegist(MainPlayerMng mng)
	{
		GameCenter.taskMng.updateSingleTask -= this.TaskNewbieGuide;
		GameCenter.taskMng.AddNewTask -= this.TaskNewbieGuide;
		mng.MainPlayerInfo.OnBaseUpdate -= LvNewbieGuide;
		MainPlayerMng.OnCreateNew -= InitGuide;
		CanOpenLoginAdvertWnd = true;
	}
	
	public void SkipGuideOperator()
	{
		if(SkipGuideEvent != null)
		{
			SkipGuideEvent();
		}
	}
	
	public Dictionary<int, NewGuideRef> NewbieGuideDic
	{
		get{return newbieGuideDic;}
	}
	
	public Dictionary<int, UIInstanceCtrl> NewGuideWidget
	{
		get{return newGuideWidget;}
	}
	
	/// <summary>
	/// Registers each widget and keeps any existing one with the same ID. While a guide is active,
	/// DoGuide is raised once per array element rather than once per call.
	/// </summary>
	public void AddWidgets(UIInstanceCtrl[] widgets)
	{
		for(int i = 0; i < widgets.Length; i++)
		{
			if(!newGuideWidget.ContainsKey(widgets[i].instanceID)){
				newGuideWidget[widgets[i].instanceID] = widgets[i];
			}	
			if(DoGuide != null && curGuildInstanceID != 0)
				DoGuide(curGuildInstanceID);
		}
	}
	
	/// <summary>
	/// Same behaviour as the array overload, taking a list instead.
	/// </summary>
	public void AddWidgets(List<UIInstanceCtrl> widgets)
	{
		for(int i = 0; i < widgets.Count; i++)
		{
			if(!newGuideWidget.ContainsKey(widgets[i].instanceID)){
				newGuideWidget[widgets[i].instanceID] = widgets[i];
			}	
			if(DoGuide != null && curGuildInstanceID != 0)
				DoGuide(curGuildInstanceID);
		}
	}
	
	/// <summary>
	/// Unlike the batch overloads, this raises DoGuide only when the widget is the current guide's
	/// target.
	/// </summary>
	public void AddWidget(UIInstanceCtrl widget)
	{
		if(!newGuideWidget.ContainsKey(widget.instanceID)){
			newGuideWidget[widget.instanceID] = widget;
		}	
		if(DoGuide != null && curGuildInstanceID != 0 && CurGuide.widgetID == widget.instanceID)
		{
			DoGuide(curGuildInstanceID);
		}
	}
	
	/// <summary>
	/// Unregisters widgets by instanceID and ignores IDs that are not registered.
	/// </summary>
	public void DeleteWidgets(UIInstanceCtrl[] widgets)
	{
		for(int i = 0; i < widgets.Length; i++)
		{
			if(newGuideWidget.ContainsKey(widgets[i].instanceID)){
				newGuideWidget.Remove(widgets[i].instanceID);
			}	
		}
	}
	
	public void DeleteWidgets(List<UIInstanceCtrl> widgets)
	{
		for(int i = 0; i < widgets.Count; i++)
		{
			if(newGuideWidget.ContainsKey(widgets[i].instanceID)){
				newGuideWidget.Remove(widgets[i].instanceID);
			}	
		}
	}
	
	public void DeleteWidget(UIInstanceCtrl widget)
	{
		if(newGuideWidget.ContainsKey(widget.instanceID))
		{
			newGuideWidget.Remove(widget.instanceID);
		}
	}
	
	/// <summary>
	/// World position of the registered widget, or Vector3.zero when the ID is not registered.
	/// </summary>
	public Vector3 GetPosByWidgetID(int ID)
	{
		if(newGuideWidget.ContainsKey(ID)){
			return newGuideWidget[ID].gameObject.transform.position;
		}	
		return Vector3.zero;
	}
	
	/// <summary>
	/// Local center of the widget's BoxCollider, or Vector3.zero when the widget is unknown or has
	/// no collider.
	/// </summary>
	public Vector3 GetBoxColliderByWidgetID(int ID)
	{
		if(newGuideWidget.ContainsKey(ID)){
			BoxCollider box = newGuideWidget[ID].GetComponent<BoxCollider>();
			if(box != null)
			return box.center;
		
		}
		return Vector3.zero;
	}
	
	/// <summary>
	/// Falls back from the collider size to the UIWidget's localSize, and then to (100,100,0). For
	/// example, a widget with no collider and a 200×50 UIWidget yields (200,50,0).
	/// </summary>
	public Vector3 GetSizeByWidgetID(int ID)
	{
		if(newGuideWidget.ContainsKey(ID)){
				
			BoxCollider box = newGuideWidget[ID].GetComponent<BoxCollider>();
			if(box != null)
			return box.size;
			else
			{
				UIWidget widget = newGuideWidget[ID].GetComponent<UIWidget>();
				if(widget != null)
				return (Vector3)widget.localSize;
			}
		}
		return new Vector3(100,100);
	}
	
	/// <summary>
	/// Simulates a tap on a registered widget. It switches a UIToggle on, calls the onClick
	/// handler, then sends a press followed by a release.
	/// </summary>
	public void OnClickWidget(int ID)
	{
		if(newGuideWidget.ContainsKey(ID) && newGuideWidget[ID].gameObject != null)
		{
			UIToggle toggle = newGuideWidget[ID].GetComponent<UIToggle>();
			if(toggle != null)
			{
				toggle.value = true;
			}
			if(UIEventListener.Get(newGuideWidget[ID].gameObject).onClick != null)
				UIEventListener.Get(newGuideWidget[ID].gameObject).onClick(newGuideWidget[ID].gameObject);
			// The entry is checked again because the onClick handler can run code that unregisters
			// this widget.
			if(newGuideWidget.ContainsKey(ID) && UIEventListener.Get(newGuideWidget[ID].gameObject).onPress != null)
			{
				Debug.Log("触发点击事件:"+newGuideWidget[ID].gameObject);
				UIEventListener.Get(newGuideWidget[ID].gameObject).onPress(newGuideWidget[ID].gameObject,true);
				UIEventListener.Get(newGuideWidget[ID].gameObject).onPress(newGuideWidget[ID].gameObject,false);
			}
		}
	}
	
	/// <summary>
	/// True only when a guide is running and its definition has islock equal to 1.
	/// </summary>
	public bool IsInGuide
	{
		get{return curGuildInstanceID != 0 && CurGuide.islock == 1;}
	}
	
	public int CurGuildInstanceID 
	{
		get{return curGuildInstanceID;}
		// Assigning a guide marks it done at once and raises DoGuide, so UpdateNewFun never picks
		// the same id again.
		set
		{
			curGuildInstanceID = value;
			haveDoneGuide.Add(CurGuildInstanceID);
			if(DoGuide != null)
			{
				DoGuide(curGuildInstanceID);
			}
		}
	}
	
	/// <summary>
	/// Definition of the running guide. It is null when the id is not in the loaded dictionary,
	/// which includes id 0.
	/// </summary>
	public NewGuideRef CurGuide
	{
		get
		{
			if(newbieGuideDic.ContainsKey(curGuildInstanceID))
				return newbieGuideDic[curGuildInstanceID];
			return null;
		}
	}
	
	public int CurStep
	{
		get{return curStep;}
	}
	
	public bool CanOpenWelcomeWnd
	{
		get{return canOpenWelcomeWnd;}
		set{canOpenWelcomeWnd = value;}
	}
    
	protected bool canOpenLoginAdvertWnd = true;
    public bool CanOpenLoginAdvertWnd
    {
        get { return canOpenLoginAdvertWnd; }
        set { canOpenLoginAdvertWnd = value; }
    }

	/// <summary>
	/// Of all base-attribute updates, only level changes are acted on.
	/// </summary>
	private void LvNewbieGuide(ActorBaseTag _tag, int _value, bool _bool)
	{
		if(_tag != ActorBaseTag.Level)
			return;
		UpdateNewFun();
	}
	
	/// <summary>
	/// Only main-line tasks are acted on.
	/// </summary>
	private void TaskNewbieGuide(TaskInfo _info)
	{
		if(_info.TaskType != TaskType.Main)
			return;
		UpdateNewFun();
	}

    /// <summary>
    /// A guide matches the current main task when its taskID equals the task's Step and its
    /// taskStep equals the TaskState. Its level requirement must also not exceed the player's
    /// level. If several guides match, each one is started in turn and marked done, and the one
    /// enumerated last stays current.
    /// </summary>
    public void UpdateNewFun()
    {
		TaskInfo info = GameCenter.taskMng.GetMailTaskInfo();
		//任务列表还没到（或主线已做完）时没有主线任务
		if(info == null)
			return;
		foreach(NewGuideRef input in newbieGuideDic.Values)
		{
			if(!haveDoneGuide.Contains(input.id) && input.taskID == info.Step && input.taskStep == (int)info.TaskState && input.level <= GameCenter.mainPlayerMng.MainPlayerInfo.Level)
			{
					CurGuildInstanceID = input.id;
			}
		}
    }
	
	
	/// <summary>
	/// 初始化引导ID
	/// </summary>
	void InitGuide()
	{
		// Reloads the guide definitions. A later entry with a repeated id replaces the earlier
		// one.
		List<NewGuideRef> newGuideRef = ConfigMng.Instance.NewGuideList();
		newbieGuideDic.Clear();
		for(int i = 0; i < newGuideRef.Count; i++)
		{
			newbieGuideDic[newGuideRef[i].id] = newGuideRef[i];
		}
		
        if (GameCenter.mainPlayerMng != null)
        {
            int step = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
            // Only an even GuideStep runs the initial guide and the acknowledgement. For example,
            // 4 % 2 is 0, so both run, while 3 % 2 is 1, so neither does.
            step = step % 2;
            if(step == 0)
            {
                InitDoGuide();
                DoneInitGuide();
            }
        }
	}
	
	
	/// <summary>
	/// 刚进来,从服务器获取进度 登录首选项界面走这个,保证 这个引导ID最小
	/// </summary>
	public void InitDoGuide()
	{
		// The welcome window flag is set either way, but guide 1 starts only when GuideStep is not
		// 0.
		CanOpenWelcomeWnd = true;
		if(GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep != 0)
		{
			CurGuildInstanceID = 1;
		}
	}
	
	/// <summary>
	/// Sends the OSA_CIRCLE_GOT action with GuideStep + 1 as its data. For GuideStep 4 it sends 5,
	/// and once GuideStep is odd InitGuide skips this call.
	/// </summary>
	public void DoneInitGuide()
	{
		pt_action_int_d003 pt = new pt_action_int_d003();
		pt.action = (ushort)opCode.OSA_CIRCLE_GOT;
		int textID = GameCenter.mainPlayerMng.MainPlayerInfo.GuideStep;
		pt.data = (ulong)(textID + 1);
		NetMsgMng.SendMsg(pt);
	}
}
