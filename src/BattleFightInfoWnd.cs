/*
 * Drives a top-layer battlefield status panel. It reads the current battle kind and counters from
 * GameCenter.battleFieldMng, shows only the sub-panel for that kind, fills its labels, and runs
 * that sub-panel's countdown from GameCenter.dungeonMng. HandEvent subscribes Refresh, CountDown,
 * RefAlx, RefFlag and RefFightOnePointArea to manager events, so each update from a manager
 * redraws just its own part. Refresh must run before CountDown, because CountDown picks its timer
 * from the kind that Refresh stored. Every inspector reference is null-checked where it is used,
 * so a missing link only logs an error in Awake and leaves that part of the panel blank.
 */
using UnityEngine;

public class BattleFightInfoWnd : GUIBase
{
	/// <summary>
	/// Battle kind last read by Refresh. CountDown uses it to choose which sub-panel's timer to
	/// start, so its value is only meaningful once Refresh has run.
	/// </summary>
	protected BattleReport curBattleReport;

	#region public property
	/// <summary>
	/// Shown on its own when the battle kind is None. HideBattleReport turns it off for every other
	/// kind.
	/// </summary>
	public GameObject noneObj;

	/// <summary>
	/// Header object that HideBattleReport turns back on at every refresh. Refresh turns it off
	/// again for the five kinds that have no sub-panel here.
	/// </summary>
	public GameObject titleObj;

	/// <summary>
	/// 资源战预制
	/// </summary>
	public GameObject resourceObj;
	/// <summary>
	/// Receives CampThree from Refresh, with the [b] prefix.
	/// </summary>
	public UILabel sunLab;

	/// <summary>
	/// Red resource markers, shown cumulatively by RefAlx: redResource alone for One, plus
	/// redResourceOne for Two, plus redResourceTwo for Three.
	/// </summary>
	public GameObject redResource;
	public GameObject redResourceOne;
	public GameObject redResourceTwo;

	/// <summary>
	/// Receives CampTwo from Refresh, with the [b] prefix.
	/// </summary>
	public UILabel dawnLab;				
	/// <summary>
	/// Blue resource markers, set by RefAlx with the same cumulative rule as the red ones.
	/// </summary>
	public GameObject blueResource;
	public GameObject blueResourceOne;
	public GameObject blueResourceTwo;
	/// <summary>
	/// Each UITimer field below is started by CountDown, but only when its sub-panel matches
	/// curBattleReport. It hides itself when it times out.
	/// </summary>
	public UITimer timeResource;

	/// <summary>
	/// 旗帜战预制
	/// </summary>
	public GameObject flagObj;
	/// <summary>
	/// The flag panel shows CampThree and CampTwo. The two flag markers below are switched by
	/// RefFlag, not by Refresh.
	/// </summary>
	public UILabel sunObj;				
	public GameObject redGetFlag;
	public UILabel dawnObj;
	public GameObject blueGetFlag;
	public UITimer timeFlag;

	/// <summary>
	/// 大乱斗预制
	/// </summary>
	public GameObject meleeObj;			
	/// <summary>
	/// meleeKill, meleeCut and meleePoint show KillPlayer, ContinueKill and PlayerPoint
	/// respectively.
	/// </summary>
	public UILabel meleeKill;			
	public UILabel meleeCut;			
	public UILabel meleePoint;	
	public UITimer timeMelee;		

	/// <summary>
	/// 据点争夺预制（1）
	/// </summary>
	public GameObject fightPointOneObj;	
	/// <summary>
	/// These receive Speed, PlayerPoint, KillPlayer and KillRank. The second point-capture panel
	/// gets the same four values.
	/// </summary>
	public UILabel fightOneSpeed;		
	public UILabel fightOnePoint;	
	public UILabel fightOneKill;		
	public UILabel fightOneRank;
	public UITimer timeFightOne;

	/// <summary>
	/// Area markers for the first point-capture panel. RefFightOnePointArea keeps exactly one of
	/// them visible when the area is Green, Blue or Red.
	/// </summary>
	public GameObject greenLab;
	public GameObject blueLab;			
	public GameObject redLabl;			

	/// <summary>
	/// 据点争夺预制（2）
	/// </summary>
	public GameObject fightPointTwoObj;	
	public UILabel fightTwoSpeed;		
	public UILabel fightTwoPoint;	
	public UILabel fightTwoKill;		
	public UILabel fightTwoRank;
	public UITimer timeFightTwo;

	/// <summary>
	/// 马车护送预制
	/// </summary>
	public GameObject dartProtectObj;	
	/// <summary>
	/// The cart panel labels receive CampThree and CampTwo, like the resource and flag panels.
	/// </summary>
	public UILabel sunDart;				
	public UILabel dawnDart;
	public UITimer timeDart;

	/// <summary>
	/// moba预制
	/// </summary>
	public GameObject mobaObj;
	/// <summary>
	/// The moba labels show CampThree and CampTwo, but Refresh shows zero in place of any value at
	/// or below zero.
	/// </summary>
	public UILabel sunMoba;				
	public UILabel dawnMoba;				
	public UITimer timeMoba;

	public UIButton quitBtn;

	#endregion

	/// <summary>
	/// Holds the latest dungeon time, copied at the start of CountDown before it is passed to a
	/// timer. The initial 600 is overwritten before any timer reads it.
	/// </summary>
	protected int tmp = 600;
	/// <summary>
	/// True until the first Refresh after the window is enabled. That Refresh starts the countdown
	/// once, and OnDisable sets the flag back so the next opening starts it again.
	/// </summary>
	protected bool firstInto = true;

	#region default callback
	/// <summary>
	/// Runs once when the object loads. It puts the window on the top layer, wires the quit button
	/// and logs each missing inspector reference. Logging does not stop setup, and the later null
	/// checks let the window run with parts missing.
	/// </summary>
	private void Awake()
	{
		layer = GUIZLayer.TOPWINDOW;
		mutualExclusion = false;

		if( quitBtn != null )
		{
			// Assigning onClick, rather than adding to it, keeps exactly one click handler on the
			// quit button.
			UIEventListener.Get( quitBtn.gameObject ).onClick = new UIEventListener.VoidDelegate( QuitBattle );
		}
		else
		{
			Debug.LogError( "退出战场按钮引用丢失" );
		}

		if( noneObj == null )
		{
			Debug.LogError( "战场state预制上noneObj引用丢失" );
		}

		if( resourceObj == null )
		{
			Debug.LogError( "战场state预制上resourceObj引用丢失" );
		}

		#region resource
		if( sunLab == null )
		{
			Debug.LogError( "战场state预制上sunLab引用丢失" );
		}

		if( redResource == null )
		{
			Debug.LogError( "战场state预制上redResource引用丢失" );
		}

		if( redResourceOne == null )
		{
			Debug.LogError( "战场state预制上redResourceOne引用丢失" );
		}

		if( redResourceTwo == null )
		{
			Debug.LogError( "战场state预制上redResourceTwo引用丢失" );
		}

		if( dawnLab == null )
		{
			Debug.LogError( "战场state预制上dawnLab引用丢失" );
		}

		if( blueResource == null )
		{
			Debug.LogError( "战场state预制上blueResource引用丢失" );
		}
		
		if( blueResourceOne == null )
		{
			Debug.LogError( "战场state预制上blueResourceOne引用丢失" );
		}
	
		if( blueResourceTwo == null )
		{
			Debug.LogError( "战场state预制上blueResourceTwo引用丢失" );
		}
	
		if( timeResource == null )
		{
			Debug.LogError( "战场state预制上timeResource引用丢失" );
		}
		#endregion

		#region flag
		if( flagObj == null )
		{
			Debug.LogError( "战场state预制上flagObj引用丢失" );
		}

		if( sunObj == null )
		{
			Debug.LogError( "战场state预制上sunObj引用丢失" );
		}

		if( redGetFlag == null )
		{
			Debug.LogError( "战场state预制上redGetFlag引用丢失" );
		}

		if( dawnObj == null )
		{
			Debug.LogError( "战场state预制上dawnObj引用丢失" );
		}

		if( blueGetFlag == null )
		{
			Debug.LogError( "战场state预制上blueGetFlag引用丢失" );
		}

		if( timeFlag == null )
		{
			Debug.LogError( "战场state预制上timeFlag引用丢失" );
		}
		#endregion

		#region melee
		if( meleeObj == null )
		{
			Debug.LogError( "战场state预制上meleeObj引用丢失" );
		}

		if( meleeKill == null )
		{
			Debug.LogError( "战场state预制上meleeKill引用丢失" );
		}

		if( meleeCut == null )
		{
			Debug.LogError( "战场state预制上meleeCut引用丢失" );
		}

		if( meleePoint == null )
		{
			Debug.LogError( "战场state预制上meleePoint引用丢失" );
		}

		if( timeMelee == null )
		{
			Debug.LogError( "战场state预制上timeMelee引用丢失" );
		}

		#endregion

		#region fightPointOne
		if( fightPointOneObj == null )
		{
			Debug.LogError( "战场state预制上fightPointOneObj引用丢失" );
		}

		if( fightOneSpeed == null )
		{
			Debug.LogError( "战场state预制上fightOneSpeed引用丢失" );
		}

		if( fightOnePoint == null )
		{
			Debug.LogError( "战场state预制上fightOnePoint引用丢失" );
		}

		if( fightOneKill == null )
		{
			Debug.LogError( "战场state预制上fightOneKill引用丢失" );
		}

		if( fightOneRank == null )
		{
			Debug.LogError( "战场state预制上fightOneRank引用丢失" );
		}

		if( timeFightOne == null )
		{
			Debug.LogError( "战场state预制上timeFightOne引用丢失" );
		}

		if( timeFightOne == null )
		{
			Debug.LogError( "战场state预制上timeFightOne引用丢失" );
		}
		
		if( greenLab == null )
		{
			Debug.LogError( "战场state预制上greenLab引用丢失" );
		}
		
		if( blueLab == null )
		{
			Debug.LogError( "战场state预制上blueLab引用丢失" );
		}
		
		if( redLabl == null )
		{
			Debug.LogError( "战场state预制上redLabl引用丢失" );
		}
		#endregion

		#region fightPointTwo
		if( fightPointTwoObj == null )
		{
			Debug.LogError( "战场state预制上fightPointTwoObj引用丢失" );
		}

		if( fightTwoSpeed == null )
		{
			Debug.LogError( "战场state预制上fightTwoSpeed引用丢失" );
		}

		if( fightTwoPoint == null )
		{
			Debug.LogError( "战场state预制上fightTwoPoint引用丢失" );
		}

		if( fightTwoKill == null )
		{
			Debug.LogError( "战场state预制上fightTwoKill引用丢失" );
		}

		if( fightTwoRank == null )
		{
			Debug.LogError( "战场state预制上fightTwoRank引用丢失" );
		}

		if( timeFightTwo == null )
		{
			Debug.LogError( "战场state预制上timeFightTwo引用丢失" );
		}
		#endregion

		#region dartProtect
		if( dartProtectObj == null )
		{
			Debug.LogError( "战场state预制上dartProtectObj引用丢失" );
		}

		if( sunDart == null )
		{
			Debug.LogError( "战场state预制上sunDart引用丢失" );
		}

		if( dawnDart == null )
		{
			Debug.LogError( "战场state预制上dawnDart引用丢失" );
		}

		if( timeDart == null )
		{
			Debug.LogError( "战场state预制上timeDart引用丢失" );
		}
		#endregion

		#region moba
		if( mobaObj == null )
		{
			Debug.LogError( "战场state预制上mobaObj引用丢失" );
		}

		if( sunMoba == null )
		{
			Debug.LogError( "战场state预制上sunMoba引用丢失" );
		}

		if( dawnMoba == null )
		{
			Debug.LogError( "战场state预制上dawnMoba引用丢失" );
		}

		if( timeMoba == null )
		{
			Debug.LogError( "战场state预制上timeMoba引用丢失" );
		}
		#endregion

		if( titleObj == null )
		{
			Debug.LogError( "战场state预制上titleObj引用丢失" );
		}
	}
	
	private void Start()
	{
		
	}

	/// <summary>
	/// Refresh runs first: it picks and fills the active sub-panel and, on the first open, starts
	/// its timer. RefAlx and RefFlag then set the markers from current values without waiting for
	/// their events. Area markers are only set when OnFightOneAreaUpdate fires.
	/// </summary>
	protected override void OnOpen(  )
	{
		base.OnOpen();

		Refresh();

		RefAlx();
		RefFlag();
	}

	protected override void OnClose(  )
	{
		base.OnClose();
	}

	/// <summary>
	/// Each handler is removed before it is added, so calling this with true twice still leaves one
	/// handler per event and one redraw per update. Passing false removes all five handlers.
	/// </summary>
	protected override void HandEvent( bool _bind )
	{
		base.HandEvent( _bind );

		if( _bind )
		{
			GameCenter.dungeonMng.OnDungeonTimeUpdate -= CountDown;
			GameCenter.dungeonMng.OnDungeonTimeUpdate += CountDown;
			
			GameCenter.battleFieldMng.OnBattleReportUpdate -= Refresh;
			GameCenter.battleFieldMng.OnBattleReportUpdate += Refresh;

			GameCenter.battleFieldMng.OnResourceNumUpdate -= RefAlx;
			GameCenter.battleFieldMng.OnResourceNumUpdate += RefAlx;

			GameCenter.battleFieldMng.OnFlagNumUpdateEvent -= RefFlag;
			GameCenter.battleFieldMng.OnFlagNumUpdateEvent += RefFlag;

			GameCenter.battleFieldMng.OnFightOneAreaUpdate -= RefFightOnePointArea;
			GameCenter.battleFieldMng.OnFightOneAreaUpdate += RefFightOnePointArea;
		}
		else
		{
			GameCenter.dungeonMng.OnDungeonTimeUpdate -= CountDown;


			GameCenter.battleFieldMng.OnBattleReportUpdate -= Refresh;

			GameCenter.battleFieldMng.OnResourceNumUpdate -= RefAlx;

			GameCenter.battleFieldMng.OnFlagNumUpdateEvent -= RefFlag;

			GameCenter.battleFieldMng.OnFightOneAreaUpdate -= RefFightOnePointArea;
		}
	}
	
	#endregion

	/// <summary>
	/// Does not leave the battle directly. It queues client message 273, whose first callback sends
	/// C2S_RequestQuitDG and whose second callback does nothing, so taking the second path keeps
	/// the player in the battle.
	/// </summary>
	private void QuitBattle( GameObject _obj )
	{
		GameCenter.messageMng.AddClientMsg( 273, delegate( object[] a )
		{
			GameCenter.dungeonMng.C2S_RequestQuitDG();
		}, delegate( object[] a )
		{
		} );
	}

	/// <summary>
	/// Starts only the timer of the sub-panel that matches curBattleReport, using the manager's
	/// DungeonTime. For None and the five kinds without a sub-panel, no timer starts. It runs on
	/// every OnDungeonTimeUpdate and once from the first Refresh.
	/// </summary>
	void CountDown()
	{
		tmp = GameCenter.dungeonMng.DungeonTime;
		if( curBattleReport == BattleReport.Resource )
		{
			if( timeResource != null )
			{
				// The timer is re-enabled first, because a previous timeout may have hidden it.
				timeResource.gameObject.SetActive( true );
				
				timeResource.StartIntervalTimer( tmp );
				
				// Plain assignment replaces the previous handler, so repeated updates do not stack
				// callbacks. On timeout the timer hides itself until the next update re-enables
				// it.
				timeResource.onTimeOut = delegate( GameObject x )
				{
					timeResource.gameObject.SetActive( false );
				};
			}
		}
		else if( curBattleReport == BattleReport.Flag )
		{
			if( timeFlag != null )
			{
				timeFlag.gameObject.SetActive( true );
				
				timeFlag.StartIntervalTimer( tmp );
				
				timeFlag.onTimeOut = delegate( GameObject x )
				{
					timeFlag.gameObject.SetActive( false );
				};
			}
		}
		else if( curBattleReport == BattleReport.Melee )
		{
			if( timeMelee != null )
			{
				timeMelee.gameObject.SetActive( true );
				
				timeMelee.StartIntervalTimer( tmp );
				
				timeMelee.onTimeOut = delegate( GameObject x )
				{
					timeMelee.gameObject.SetActive( false );
				};
			}
		}
		else if( curBattleReport == BattleReport.FightPointOne )
		{
			if( timeFightOne != null )
			{
				timeFightOne.gameObject.SetActive( true );
				
				timeFightOne.StartIntervalTimer( tmp );
				
				timeFightOne.onTimeOut = delegate( GameObject x )
				{
					timeFightOne.gameObject.SetActive( false );
				};
			}
		}
		else if( curBattleReport == BattleReport.FightPointTwo )
		{
			if( timeFightTwo != null )
			{
				timeFightTwo.gameObject.SetActive( true );
				
				timeFightTwo.StartIntervalTimer( tmp );
				
				timeFightTwo.onTimeOut = delegate( GameObject x )
				{
					timeFightTwo.gameObject.SetActive( false );
				};
			}
		}
		else if( curBattleReport == BattleReport.DartProtect )
		{
			if( timeDart != null )
			{
				timeDart.gameObject.SetActive( true );
				
				timeDart.StartIntervalTimer( tmp );
				
				timeDart.onTimeOut = delegate( GameObject x )
				{
					timeDart.gameObject.SetActive( false );
				};
			}
		}
		else if( curBattleReport == BattleReport.Moba )
		{
			if( timeMoba != null )
			{
				timeMoba.gameObject.SetActive( true );
				
				timeMoba.StartIntervalTimer( tmp );
				
				timeMoba.onTimeOut = delegate( GameObject x )
				{
					timeMoba.gameObject.SetActive( false );
				};
			}
		}
	}

	/// <summary>
	/// Stores the manager's current battle kind, hides every sub-panel through HideBattleReport,
	/// then shows and fills only the one for that kind. A kind that matches no branch skips the
	/// hide step, so the previous panels stay as they were.
	/// </summary>
	void Refresh()
	{
		curBattleReport = GameCenter.battleFieldMng.BattleReport;
		if( curBattleReport == BattleReport.None )
		{
			HideBattleReport();
			if( noneObj != null )
			{
				noneObj.SetActive( true );
			}
		}
		else if( curBattleReport == BattleReport.Resource )
		{
			HideBattleReport();

			if( resourceObj != null )
			{
				resourceObj.SetActive( true );
			}

			if( sunLab != null )
			{
				// Sun labels take CampThree and dawn labels take CampTwo, both here and in the
				// flag, cart and moba branches. Each text gets the same [b] prefix.
				sunLab.text = "[b]" + GameCenter.battleFieldMng.CampThree.ToString();
			}

			if( dawnLab != null )
			{
				dawnLab.text = "[b]" + GameCenter.battleFieldMng.CampTwo.ToString();
			}
			
		}
		else if( curBattleReport == BattleReport.Flag )
		{
			HideBattleReport();

			if( flagObj != null )
			{
				flagObj.SetActive( true );
			}

			if( sunObj != null )
			{
				sunObj.text = "[b]" + GameCenter.battleFieldMng.CampThree.ToString();
			}

			if( dawnObj != null )
			{
				dawnObj.text = "[b]" + GameCenter.battleFieldMng.CampTwo.ToString();
			}

		}
		else if( curBattleReport == BattleReport.Melee )
		{
			HideBattleReport();

			if( meleeObj != null )
			{
				meleeObj.SetActive( true );
			}

			if( meleeKill != null )
			{
				meleeKill.text = "[b]" + GameCenter.battleFieldMng.KillPlayer.ToString();
			}

			if( meleeCut != null )
			{
				meleeCut.text = "[b]" + GameCenter.battleFieldMng.ContinueKill.ToString();
			}

			if( meleePoint != null )
			{
				meleePoint.text = "[b]" + GameCenter.battleFieldMng.PlayerPoint.ToString();
			}

		}
		else if( curBattleReport == BattleReport.FightPointOne )
		{
			HideBattleReport();

			if( fightPointOneObj != null )
			{
				fightPointOneObj.SetActive( true );
			}

			if( fightOneSpeed != null )
			{
				// Both point-capture branches fill their labels from the same four manager values.
				// Only the target labels differ.
				fightOneSpeed.text = "[b]" + GameCenter.battleFieldMng.Speed.ToString();
			}

			if( fightOnePoint != null )
			{
				fightOnePoint.text = "[b]" + GameCenter.battleFieldMng.PlayerPoint.ToString();
			}

			if( fightOneKill != null )
			{
				fightOneKill.text = "[b]" + GameCenter.battleFieldMng.KillPlayer.ToString();
			}

			if( fightOneRank != null )
			{
				fightOneRank.text = "[b]" + GameCenter.battleFieldMng.KillRank.ToString();
			}
		}
		else if( curBattleReport == BattleReport.FightPointTwo )
		{
			HideBattleReport();

			if( fightPointTwoObj != null )
			{
				fightPointTwoObj.SetActive( true );
			}

			if( fightTwoSpeed != null )
			{
				fightTwoSpeed.text = "[b]" + GameCenter.battleFieldMng.Speed.ToString();
			}

			if( fightTwoPoint != null )
			{
				fightTwoPoint.text = "[b]" + GameCenter.battleFieldMng.PlayerPoint.ToString();
			}

			if( fightTwoKill != null )
			{
				fightTwoKill.text = "[b]" + GameCenter.battleFieldMng.KillPlayer.ToString();
			}

			if( fightTwoRank != null )
			{
				fightTwoRank.text = "[b]" + GameCenter.battleFieldMng.KillRank.ToString();
			}
		}
		else if( curBattleReport == BattleReport.DartProtect )
		{
			HideBattleReport();

			if( dartProtectObj != null )
			{
				dartProtectObj.SetActive( true );
			}

			if( sunDart != null )
			{
				sunDart.text = "[b]" + GameCenter.battleFieldMng.CampThree.ToString();
			}

			if( dawnDart != null )
			{
				dawnDart.text = "[b]" + GameCenter.battleFieldMng.CampTwo.ToString();
			}

		}
		else if( curBattleReport == BattleReport.Moba )
		{
			HideBattleReport();

			if( mobaObj != null )
			{
				mobaObj.SetActive( true );
			}

			if( sunMoba != null )
			{
				// Moba scores are clamped at zero: a CampThree of -2 shows "[b]0", and a CampThree
				// of 5 shows "[b]5".
				if( GameCenter.battleFieldMng.CampThree <= 0 )
				{
					sunMoba.text = "[b]" + 0;
				}
				else
				{
					sunMoba.text = "[b]" + GameCenter.battleFieldMng.CampThree.ToString();
				}
			}
			if( dawnMoba != null )
			{
				if( GameCenter.battleFieldMng.CampTwo <= 0 )
				{
					dawnMoba.text = "[b]" + 0;
				}
				else
				{
					dawnMoba.text = "[b]" + GameCenter.battleFieldMng.CampTwo.ToString();
				}
			}

		}
		else if( curBattleReport == BattleReport.Dyhbl 
			|| curBattleReport == BattleReport.Hyzwdfn 
			|| curBattleReport == BattleReport.Syswz 
			|| curBattleReport == BattleReport.Rmrg 
			|| curBattleReport == BattleReport.Emgc )
		{
			// These five kinds get no sub-panel. Everything is hidden, and the title that
			// HideBattleReport has just turned back on is turned off again, so the order of these
			// two steps matters.
			HideBattleReport();

			if( titleObj != null )
			{
				titleObj.SetActive( false );
			}
		}

		// This check comes after the kind is stored, so CountDown drives the right timer on the
		// first refresh. After that, timers start only from OnDungeonTimeUpdate.
		if( firstInto == true )
		{
			firstInto = false;
			CountDown();
		}
	}

	/// <summary>
	/// Turns off noneObj and all seven sub-panels, and turns the title back on. Callers then enable
	/// the one panel they need.
	/// </summary>
	private void HideBattleReport()
	{
		if( noneObj != null )
		{
			noneObj.SetActive( false );
		}
		
		if( resourceObj != null )
		{
			resourceObj.SetActive( false );
		}
		
		if( flagObj != null )
		{
			flagObj.SetActive( false );
		}
		
		if( meleeObj != null )
		{
			meleeObj.SetActive( false );
		}
		
		if( fightPointOneObj != null )
		{
			fightPointOneObj.SetActive( false );
		}
		
		if( fightPointTwoObj != null )
		{
			fightPointTwoObj.SetActive( false );
		}
		
		if( dartProtectObj != null )
		{
			dartProtectObj.SetActive( false );
		}
			
		if( mobaObj != null )
		{
			mobaObj.SetActive( false );
		}
		
		if( titleObj != null )
		{
			titleObj.SetActive( true );
		}
	}

	private void OnDisable()
	{
		// Resetting here means the next Refresh after the window is enabled again starts the
		// countdown, even if no time update arrives.
		firstInto = true;
	}

	/// <summary>
	/// Maps each side's AlxResource value to cumulative markers: Zero hides all three, One shows
	/// the first, Two shows the first two and Three shows all. For example, a RedResourceNum of Two
	/// turns redResource and redResourceOne on and redResourceTwo off. Any other value leaves that
	/// side unchanged.
	/// </summary>
	private void RefAlx()
	{
		if( GameCenter.battleFieldMng.RedResourceNum == AlxResource.Zero )
		{
			if( redResource != null )
			{
				redResource.SetActive( false );
			}
			
			if( redResourceOne != null )
			{
				redResourceOne.SetActive( false );
			}
			
			if( redResourceTwo != null )
			{
				redResourceTwo.SetActive( false );
			}
		}
		else if( GameCenter.battleFieldMng.RedResourceNum == AlxResource.One )
		{
			if( redResource != null )
			{
				redResource.SetActive( true );
			}
			
			if( redResourceOne != null )
			{
				redResourceOne.SetActive( false );
			}
			
			if( redResourceTwo != null )
			{
				redResourceTwo.SetActive( false );
			}
		}
		else if( GameCenter.battleFieldMng.RedResourceNum == AlxResource.Two )
		{
			if( redResource != null )
			{
				redResource.SetActive( true );
			}
			
			if( redResourceOne != null )
			{
				redResourceOne.SetActive( true );
			}
			
			if( redResourceTwo != null )
			{
				redResourceTwo.SetActive( false );
			}
		}
		else if( GameCenter.battleFieldMng.RedResourceNum == AlxResource.Three )
		{
			if( redResource != null )
			{
				redResource.SetActive( true );
			}
			
			if( redResourceOne != null )
			{
				redResourceOne.SetActive( true );
			}
			
			if( redResourceTwo != null )
			{
				redResourceTwo.SetActive( true );
			}
		}
		
		// Blue is checked separately from red, so both sides are set on every call.
		if( GameCenter.battleFieldMng.BlueResourceNum == AlxResource.Three )
		{
			if( blueResource != null )
			{
				blueResource.SetActive( true );
			}
			
			if( blueResourceOne != null )
			{
				blueResourceOne.SetActive( true );
			}
			
			if( blueResourceTwo != null )
			{
				blueResourceTwo.SetActive( true );
			}
		}
		else if( GameCenter.battleFieldMng.BlueResourceNum == AlxResource.Two )
		{
			if( blueResource != null )
			{
				blueResource.SetActive( true );
			}
			
			if( blueResourceOne != null )
			{
				blueResourceOne.SetActive( true );
			}
			
			if( blueResourceTwo != null )
			{
				blueResourceTwo.SetActive( false );
			}
		}
		else if( GameCenter.battleFieldMng.BlueResourceNum == AlxResource.One )
		{
			if( blueResource != null )
			{
				blueResource.SetActive( true );
			}
			
			if( blueResourceOne != null )
			{
				blueResourceOne.SetActive( false );
			}
			
			if( blueResourceTwo != null )
			{
				blueResourceTwo.SetActive( false );
			}
		}
		else if( GameCenter.battleFieldMng.BlueResourceNum == AlxResource.Zero )
		{
			if( blueResource != null )
			{
				blueResource.SetActive( false );
			}
			
			if( blueResourceOne != null )
			{
				blueResourceOne.SetActive( false );
			}
			
			if( blueResourceTwo != null )
			{
				blueResourceTwo.SetActive( false );
			}
		}
	}

	/// <summary>
	/// Each side's marker is shown only when its flag state is FlagGrab.Got. Any other value hides
	/// it.
	/// </summary>
	private void RefFlag()
	{
		if( redGetFlag != null )
		{
			if( GameCenter.battleFieldMng.RedFlagNum == FlagGrab.Got )
			{
				redGetFlag.SetActive( true );
			}
			else
			{
				redGetFlag.SetActive( false );
			}
		}

		if( blueGetFlag != null )
		{
			if( GameCenter.battleFieldMng.BlueFlagNum == FlagGrab.Got )
			{
				blueGetFlag.SetActive( true );
			}
			else
			{
				blueGetFlag.SetActive( false );
			}
		}
	}

	/// <summary>
	/// Shows only the marker that matches FightOneArea and hides the other two. A value other than
	/// Green, Blue or Red leaves all three as they were.
	/// </summary>
	private void RefFightOnePointArea()
	{
		if( GameCenter.battleFieldMng.FightOneArea == FightOnePointArea.Green )
		{
			if( greenLab != null )
			{
				greenLab.SetActive( true );
			}
			
			if( blueLab != null )
			{
				blueLab.SetActive( false );
			}
			
			if( redLabl != null )
			{
				redLabl.SetActive( false );
			}
		}
		else if( GameCenter.battleFieldMng.FightOneArea == FightOnePointArea.Blue )
		{
			if( greenLab != null )
			{
				greenLab.SetActive( false );
			}

			if( blueLab != null )
			{
				blueLab.SetActive( true );
			}

			if( redLabl != null )
			{
				redLabl.SetActive( false );
			}
		}
		else if( GameCenter.battleFieldMng.FightOneArea == FightOnePointArea.Red )
		{
			if( greenLab != null )
			{
				greenLab.SetActive( false );
			}
			
			if( blueLab != null )
			{
				blueLab.SetActive( false );
			}
			
			if( redLabl != null )
			{
				redLabl.SetActive( true );
			}
		}
	}

}
