/*
 * Runs the NPC dialogue window. When enabled, it takes the player's current target if it is an
 * NPC, closes the inner NpcWnd, and reopens it with that NPC's info unless the NPC's function is
 * 22. It also focuses the camera on the NPC when any focus value is set, and disabling returns the
 * camera to the player. Player movement releases the window, and the close button switches to no
 * window after 0.1 seconds. Destroying the window re-enables NPC dialogs in the task manager only
 * during PlayGameStage.
 */
using UnityEngine;

public class NPCDialogueWnd : GUIBase 
{
    public NpcWnd npcWnd;
    public GameObject close;

    private void Awake()
    {
        mutualExclusion = true;
        Layer = GUIZLayer.NORMALWINDOW;
    }

    private void Start()
    {
        UIEventListener.Get(close).onClick = OnClickClose;
    }

    private void OnClickClose(GameObject games)
    {
        // Invoke finds the method by its name string, so renaming OnClickCloseDelay would stop the
        // close without a compile error.
        Invoke("OnClickCloseDelay", 0.1f);
    }

    void OnClickCloseDelay()
    {
		GameCenter.uIMng.SwitchToUI( GUIType.NONE,GUIType.NONE);
    }

    private void OnDestroy()
    {
        PlayGameStage pgs = GameCenter.curGameStage as PlayGameStage;
        if (pgs == null)
        {
            return;
        }
        GameCenter.taskMng.SetNPCDialogActive(true);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.curMainPlayer.OnMoveStart += OnMainPlayerMove;
        }
        else
        {
            GameCenter.curMainPlayer.OnMoveStart -= OnMainPlayerMove;
        }
    }
    
    void Update()
    {
    }

    protected void OnMainPlayerMove(bool _move)
    {
        if (_move)
            GameCenter.uIMng.ReleaseGUI(GUIType.NPCDIALOGUE);
    }

    public NPCInfo StateNpcFuction
    {
        set
        {
            NPCInfo _info = value;
            // Function 22 leaves npcWnd closed.
            if (_info.Function == 22)
            {
            }
            else
            {
                npcWnd.CurTarget = _info;
                npcWnd.OpenUI();
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    private void OnEnable()
    {
        NPC npc = GameCenter.curMainPlayer.CurTarget as NPC;
        if (npc != null)
        {
           
            // Closing first makes OpenUI rebuild with the new target.
            npcWnd.CloseUI();
            StateNpcFuction = GameCenter.sceneMng.GetNPCInfo(npc.id);

            // All three values at zero means the NPC defines no camera focus, and the camera is
            // left as it is.
            if (npc.FocusX != 0 || npc.FocusY != 0 || npc.FocusDistance != 0)
                GameCenter.cameraMng.FocusOn(npc, npc.FocusX, npc.FocusY, npc.FocusDistance, 0.5f);
        }
    }
    private void OnDisable()
    {
        GameCenter.cameraMng.FocusOn(GameCenter.curMainPlayer, 0.5f);
    }
}
