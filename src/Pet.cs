/*
 * Runs a pet actor that follows its owner, picks up the owner's qualifying drops, and can be
 * frozen in a hold state. CreateDummy builds a placeholder object and places it near the owner.
 * StartAsyncCreate then downloads the model, and the download callback builds the model child and
 * its components and calls Init, which starts the state machine. Each Update ticks the normal,
 * aiFight and holdOn states, which push move and pick-up commands into commandMng, and then ticks
 * commandMng. Drop events fill waitToPickUpList, which aiFight drains in arrival order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Zip.Compression;
using fsm;
using Event = fsm.Event;

public class Pet : SmartActor
{
	// 宠物命令管理器
	[System.NonSerialized]
	public CommandMng commandMng;
	protected PlayerBase owner;
	/// <summary>
	/// Resolves the owner lazily from actorInfo.OwnerInstanceID and caches it; if the lookup
	/// returns null, nothing is cached and the lookup repeats on the next access.
	/// </summary>
	protected PlayerBase Owner
	{
		get
		{
			if (owner == null)
			{
				if (actorInfo.OwnerInstanceID == GameCenter.curMainPlayer.id)
				{
					owner = GameCenter.curMainPlayer;
				}
				else
				{
					owner = GameStageUtility.GetOtherPlayer(GameCenter.curGameStage, actorInfo.OwnerInstanceID);
				}
			}
			return owner;
		}
	}
	// 虚拟宠物
	public static Pet CreateDummy(PetInfo _info)
	{
		// Uses the dummy prefab when one is configured, otherwise an empty GameObject, so the pet
		// exists on the stage before its model is downloaded.
		GameObject go = null;
		if (GameCenter.instance.dummyMobPrefab != null)
		{
			go = MonoBehaviour.Instantiate(GameCenter.instance.dummyMobPrefab) as GameObject;
			go.name = "Dummy Pet [" + _info.ServerInstanceID + "]";
		}
		else
		{
			go = new GameObject("Dummy Pet[" + _info.ServerInstanceID + "]");
		}
		go.tag = "Monster";
		go.SetMaskLayer(LayerMask.NameToLayer("Pet"));
		
		Pet pet = go.AddComponent<Pet>();
		pet.actorInfo = _info;
		// Owner can only resolve after actorInfo is assigned, because the getter reads the owner
		// ID from it.
		if (pet.Owner == GameCenter.curMainPlayer)
		{
			GameCenter.curMainPet = pet;
		}
		
		pet.isDummy_ = true;
		pet.typeID = ObjectType.Pet;
		pet.moveFSM = go.AddComponent<ActorMoveFSM>();
		// Speed comes straight from StaticSpeed; the multiplication by 1f only makes the value a
		// float.
		pet.curMoveSpeed = pet.actorInfo.StaticSpeed * 1f;
		pet.CurRealSpeed = pet.curMoveSpeed;
		pet.RegistMoveEvent(true);
		// InitPos reads Owner.transform through GetRandomPos, so the owner must already be on the
		// stage when a dummy is created.
		pet.InitPos();
		GameCenter.curGameStage.AddObject(pet);
		
		return pet;
	}
	
	public void StartAsyncCreate(System.Action<Pet> _callback = null)
	{
		inited_ = false;
		StartCoroutine(CreateAsync(_callback));
	}
	
	IEnumerator CreateAsync(System.Action<Pet> _callback = null)
	{
		// Only a dummy downloads its model; for a pet that is already built the coroutine ends at
		// once and _callback is never called.
		if (!isDummy_) yield break;
		
		isDownloading_ = true;
		
		Pet mpc = null;
		pendingDownload = Create(actorInfo, delegate(Pet _mpc, EResult _result)
		{
			// On a failed download the handler returns early: isDownloading_ stays true,
			// pendingDownload stays set, and _callback is not invoked.
			if (_result != EResult.Success) return;
			mpc = _mpc;
			mpc.Show(true);
			pendingDownload = null;
			isDownloading_ = false;
			
			if (!actorInfo.IsAlive)
			{
				mpc.Dead(false);
			}
			
			if (_callback != null)
			{
				// Passes this, which is the same object as mpc, because Create reports back with
				// this.
				_callback(this);
			}
		});
	}
	
	protected AssetMng.DownloadID Create(PetInfo _data, System.Action<Pet, EResult> _callback)
	{
		return exResources.GetPet(_data.Assetname, delegate(GameObject _asset, EResult _result)
		{
			if (_result != EResult.Success)
			{
				_callback(null, _result);
				return;
			}
			
			gameObject.name = "Pet[" + actorInfo.ServerInstanceID + "]";
			
			// The downloaded asset becomes a child at zero local rotation and position and serves
			// as animationRoot for the animation and renderer components added next.
			GameObject newObject = (GameObject)Instantiate(_asset);
			animationRoot = newObject.transform;
			newObject.name = _asset.name;
			newObject.transform.parent = transform;
			newObject.transform.localEulerAngles = Vector3.zero;
			newObject.transform.localPosition = Vector3.zero;
			newObject.AddComponent<SmartActorAnimFSM>();
			newObject.AddComponent<SmartActorRendererCtrl>();
			
			// 初始化这俩组件
			newObject.SetActive(false);
			newObject.SetActive(true);
			
			
			gameObject.AddComponent<FXCtrl>();
			
			// Init runs only once the model and its components exist; isDummy_ is cleared
			// afterwards, so OnDestroy unloads the asset instead of cancelling a download.
			Init();
			isDummy_ = false;
			
			_callback(this, _result);
		});
	}
	
	protected override void Init()
	{
		// base.Init runs first; inited_ is set last, after the state machine has started.
		base.Init();
		
		rendererCtrl.ResetOriginalLayer(LayerMask.NameToLayer("Pet"));
		rendererCtrl.ResetLayer();
		rendererCtrl.Init(actorInfo, fxCtrl);
		if (headTextCtrl == null)
		{
			headTextCtrl = gameObject.AddComponent<HeadTextCtrl>();
		}
		if (!actorInfo.IsAlive)
		{
			Dead(false);
		}
		fxCtrl.DoShadowEffect(true);
		if (aet != null)
		{
			InitAnimation();
		}
		
		if(moveFSM != null)
		{
			moveFSM.FaceTo(180);
		}
		
		stateMachine.Start();
		
		inited_ = true;
	}
	
	protected override void InitAnimation()
	{
		// Pets always use the idle2/move2 clips, and the combat idle is idle2 as well.
		aet.SetupIdleAndMoveAnimationName("idle2", "move2");
		aet.SetupCombatAnimationName("idle2");
		aet.SetRandIdleAnimationName(actorInfo.RandomIdleName);
		aet.randomLimit = actorInfo.RandomIdleTime;
		aet.SetMoveSpeed(1f);
		aet.fxCtrlRef = this.fxCtrl;
		aet.moveFSMRef = this.moveFSM;
		
		CityStage curStage = GameCenter.curGameStage as CityStage;
		// 让宠物处于等待状态
		aet.SetInCombat(curStage == null);
		
		aet.StartStateMachine();
	}
	
	#region MonoBehaviour
	protected void Awake()
	{
		base.Awake();
		// 设置类型
		typeID = ObjectType.Pet;
		commandMng = new CommandMng(this);
	}
	
	/// <summary>
	/// The state machine runs before commandMng.Tick, so Tick sees any command a state update
	/// pushed in the same frame.
	/// </summary>
	protected void Update()
	{
		stateMachine.Update();
			
		commandMng.Tick();
	}
	#endregion
	
	protected override void Regist()
	{
		base.Regist();
		
		// OnDropItemEvent is reached through the type name, so it is static; UnRegist must remove
		// this handler or a destroyed pet would keep receiving drops.
		SceneMng.OnDropItemEvent += OnAddDropItem;
	}
	
	public override void UnRegist()
	{
		base.UnRegist();
		
		SceneMng.OnDropItemEvent -= OnAddDropItem;
	}
	
	void OnDestroy()
	{
		base.OnDestroy();
		
		// A dummy still has only a pending download to cancel; a built pet owns a loaded model
		// asset.
		if (isDummy_)
		{
			AssetMng.instance.CancelDownload(pendingDownload);
		}
		else
		{
			FDictionary dic = GameCenter.sceneMng.PetInfoDictionary;
			bool hasSame = false;
			
			// The asset is kept if the current pet or any pet in the scene dictionary shares this
			// Prof; it is unloaded only when neither does.
			if (GameCenter.petMng.CurPetInfo != null && actorInfo.Prof == GameCenter.petMng.CurPetInfo.Prof)
			{
				hasSame = true;
			}
			
			if (!hasSame)
			{
				foreach (PetInfo info in dic.Values)
				{
					if (info.Prof == actorInfo.Prof)
					{
						hasSame = true;
						break;
					}
				}
			}
			
			if (!hasSame)
			{
				AssetMng.instance.UnloadUrl(AssetMng.GetPathWithExtension(actorInfo.Assetname, AssetPathType.PersistentDataPath));
			}
		}
		
		Destroy(rendererCtrl);
		rendererCtrl = null;
		Destroy(aet);
		aet = null;
		Destroy(headTextCtrl);
		headTextCtrl = null;
		Destroy(fxCtrl);
		fxCtrl = null;
	}
	
	/// <summary>
	/// These values are sent to stateMachine as int events and are also stored as curFSMState and
	/// lastFSMState.
	/// </summary>
	public enum EventType
	{
		NORMAL 		= 1001,
		AI_FIGHT_CTRL 	= 1002,
		HOLD_ON = 1003,
	}
	protected EventType curFSMState = EventType.NORMAL;
	public EventType CurFSMState { get { return curFSMState; } }
	protected EventType lastFSMState = EventType.NORMAL;
    protected State taksPathFind;
	protected State aiFight;
	protected State holdOn;
	protected State normalPathFind;

    public PetInfo actorInfo
    {
        get { return base.actorInfo as PetInfo; }
        set { base.actorInfo = value; }
    }
	#region FSM
	protected override void InitStateMachine()
	{
        normal = new State("normal", stateMachine);
        normal.onEnter += EnterNormalState;
        normal.onExit += ExitNormalState;
        normal.onAction += UpdateNormalState;
		
        aiFight = new State("aiFight", stateMachine);
        aiFight.onEnter += EnterAiFightState;
        aiFight.onExit += ExitAiFightState;
        aiFight.onAction += UpdateAiFightState;
		
        holdOn = new State("holdOn", stateMachine);
        holdOn.onEnter += EnterHoldOnState;
        holdOn.onExit += ExitHoldOnState;
        holdOn.onAction += UpdateHoldOnState;
		
		// Each of the three states has a transition to each of the other two, and normal is the
		// initial state.
		normal.Add<EventTransition>(aiFight, (int)EventType.AI_FIGHT_CTRL);
		normal.Add<EventTransition>(holdOn, (int)EventType.HOLD_ON);
		aiFight.Add<EventTransition>(normal, (int)EventType.NORMAL);
		aiFight.Add<EventTransition>(holdOn, (int)EventType.HOLD_ON);
		holdOn.Add<EventTransition>(aiFight, (int)EventType.AI_FIGHT_CTRL);
		holdOn.Add<EventTransition>(normal, (int)EventType.NORMAL);

        stateMachine.initState = normal;
	}
	
	protected virtual void EnterNormalState(State _from, State _to, Event _event)
	{
		curFSMState = EventType.NORMAL;
	}
	
	protected virtual void ExitNormalState(State _from, State _to, Event _event)
	{
		lastFSMState = EventType.NORMAL;
	}
	
	protected virtual void UpdateNormalState(State _curState)
	{
		if (Owner != null)
		{
			if (waitToPickUpList.Count > 0)
			{
				stateMachine.Send((int)EventType.AI_FIGHT_CTRL);
			}
			else
			{
				float dis = (Owner.transform.position - transform.position).sqrMagnitude;
				// Compares squared distances to avoid a square root. For example, with
				// FlowDistance 3 and the owner 4 units away, 16 > 9, so a move is queued, but only
				// when no other command is pending.
				if (dis > actorInfo.FlowDistance * actorInfo.FlowDistance && !commandMng.HasCommand())
				{
		            Command_MoveTo move = new Command_MoveTo();
		            move.destPos = GetRandomPos();
		            commandMng.PushCommand(move);
				}
			}
		}
	}

	protected virtual void EnterAiFightState(State _from, State _to, Event _event)
	{
		curFSMState = EventType.AI_FIGHT_CTRL;
		commandMng.CancelCommands();
	}
	
	protected virtual void ExitAiFightState(State _from, State _to, Event _event)
	{
		curTargetItem = null;
		lastFSMState = EventType.AI_FIGHT_CTRL;
	}
	
	/// <summary>
	/// A null from PopWaitPickUpItem can also mean an ID whose item is gone from the stage. The pet
	/// then returns to normal, which sends it back to aiFight on its next update while IDs remain.
	/// </summary>
	protected virtual void UpdateAiFightState(State _curState)
	{
		if (Owner == null) return;
		if (curTargetItem == null)
		{
			// 检查是否还有物品
			curTargetItem = PopWaitPickUpItem();
			if (curTargetItem == null)
			{
				stateMachine.Send((int)EventType.NORMAL);
				return;
			}
			// 检查物品是否在拾取范围内
			if ((curTargetItem.transform.position - Owner.transform.position).sqrMagnitude > actorInfo.PickUpDistance * actorInfo.PickUpDistance)
			{
				curTargetItem = null;
			}
			if (curTargetItem != null)
			{
				// MoveTo and PickUp are pushed as a pair, so the pet walks to the item before
				// picking it up.
				if (!commandMng.HasCommand())
				{
					Command_MoveTo move = new Command_MoveTo();
					move.destPos = curTargetItem.transform.position;
					commandMng.PushCommand(move);
					
					Command_PetPickUp pickUp = new Command_PetPickUp();
					pickUp.dropItem = curTargetItem;
					commandMng.PushCommand(pickUp);
				}
			}
		}
		else
		{
			// Once the move and pick-up commands have finished, the pet returns to normal, and
			// ExitAiFightState clears curTargetItem.
			if (!commandMng.HasCommand())
			{
				stateMachine.Send((int)EventType.NORMAL);
			}
		}
	}

	protected virtual void EnterHoldOnState(State _from, State _to, Event _event)
	{
		curFSMState = EventType.HOLD_ON;
		// Entering hold discards queued pickups and pending commands and locks movement;
		// ExitHoldOnState unlocks it.
		waitToPickUpList.Clear();
		commandMng.CancelCommands();
		StopMovingTo();
		if (moveFSM != null)
		{
			moveFSM.LockMoving();
		}
	}
	
	protected virtual void ExitHoldOnState(State _from, State _to, Event _event)
	{
		if (moveFSM != null)
		{
			moveFSM.UnLockMoving();
		}
		lastFSMState = EventType.HOLD_ON;
	}
	
	protected virtual void UpdateHoldOnState(State _curState)
	{
		
	}
	#endregion
	
	#region 宠物控制
	// 设置宠物一开始的位置
	public void InitPos()
	{
		Vector3 targetPos = GetRandomPos();
		// Coordinates are truncated to int by the casts, so 3.7 becomes 3 and -2.5 becomes -2.
		GameCenter.curGameStage.PlaceGameObjectFromServer(this, (int)targetPos.x, (int)targetPos.z, (int)transform.localEulerAngles.y, 0f);
		StopForCheckMsg();
	}
	
	/// <summary>
	/// Not random: it tries nine spots around the owner in a fixed order and returns the first one
	/// CheckPosition accepts. A winning spot exactly at the world origin counts as no match and
	/// yields ownerPos; for example, an owner at (-1,0,0) whose first valid spot is (0,0,0) gets
	/// ownerPos.
	/// </summary>
	public Vector3 GetRandomPos()
	{
		// 获取主人周围的位置，选择第一个可用的
		List<Vector3> randPos = new List<Vector3>();
		Vector3 ownerPos = Owner.transform.position;
		randPos.Add(new Vector3(ownerPos.x + 1, ownerPos.y, ownerPos.z));
		randPos.Add(new Vector3(ownerPos.x + 1, ownerPos.y, ownerPos.z + 1));
		randPos.Add(new Vector3(ownerPos.x + 1, ownerPos.y, ownerPos.z - 1));
		randPos.Add(new Vector3(ownerPos.x - 1, ownerPos.y, ownerPos.z));
		randPos.Add(new Vector3(ownerPos.x - 1, ownerPos.y, ownerPos.z + 1));
		randPos.Add(new Vector3(ownerPos.x - 1, ownerPos.y, ownerPos.z - 1));
		randPos.Add(new Vector3(ownerPos.x, ownerPos.y, ownerPos.z));
		randPos.Add(new Vector3(ownerPos.x, ownerPos.y, ownerPos.z + 1));
		randPos.Add(new Vector3(ownerPos.x, ownerPos.y, ownerPos.z - 1));
		
		Vector3 targetPos = Vector3.zero;
		for (int i = 0; i < randPos.Count; ++i)
		{
			if (GameStageUtility.CheckPosition(ownerPos, randPos[i]))
			{
				targetPos = randPos[i];
				break;
			}
		}
		if (targetPos == Vector3.zero)
		{
			targetPos = ownerPos;
		}
		
		return targetPos;
	}
	
	public void StopForCheckMsg()
	{
		StopMovingTo();
	}
	#endregion
	
	#region 捡物品
	// 要捡的物品
	public List<ulong> waitToPickUpList = new List<ulong>();
	public DropItem curTargetItem;
	// 有新的物品掉落
	protected void OnAddDropItem(DropItemInfo _item)
	{
		if (Owner == null) return;
		// Only drops owned by this pet's owner, with a quality petMng wants picked up, are queued.
		if (_item.OwnerID != Owner.id) return;
		if (!GameCenter.petMng.IsNeedPickUp(_item.Quality)) return;
		
		waitToPickUpList.Add(_item.ServerInstanceID);
	}
	
	protected DropItem PopWaitPickUpItem()
	{
		if (waitToPickUpList.Count == 0) return null;
		
		// Items leave the queue in arrival order, taken from the front.
		ulong instance = waitToPickUpList[0];
		waitToPickUpList.RemoveAt(0);
		DropItem item = GameStageUtility.GetDropItem(GameCenter.curGameStage, instance);
		return item;
	}
	
	public void RemoveDropItemInWaitList(ulong _instance)
	{
		if (waitToPickUpList.Contains(_instance))
		{
			// List.Remove drops only the first match, so an ID queued twice keeps one entry;
			// commands already pushed keep their own item reference.
			waitToPickUpList.Remove(_instance);
		}
		if (curTargetItem != null)
		{
			if (curTargetItem.id == _instance)
			{
				curTargetItem = null;
			}
		}
	}
	#endregion
}
