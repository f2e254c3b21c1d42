/*
 * An actor of the scene (player, monster, npc, pet): its info, its mover, its model's animation,
 * renderer and effect controllers, and its state machine. Awake builds the state machine
 * (InitStateMachine), Init runs once the model is there (it finds the model's controllers and
 * registers the actor's events), OnDestroy unregisters them.
 */
using UnityEngine;
using fsm;

public class SmartActor : InteractiveObject
{
    public ActorInfo actorInfo;
    public bool isDead = false;
    protected bool inited_ = false;
    /// <summary>
    /// 模型已就绪
    /// </summary>
    public bool inited
    {
        get { return inited_; }
    }
    protected bool isDownloading_ = false;
    protected AssetMng.DownloadID pendingDownload;
    public ActorMoveFSM moveFSM;
    /// <summary>
    /// 配置的移动速度
    /// </summary>
    public float curMoveSpeed;
    /// <summary>
    /// 模型（动画）的根
    /// </summary>
    public Transform animationRoot;
    protected SmartActorRendererCtrl rendererCtrl;
    protected FXCtrl fxCtrl;
    protected HeadTextCtrl headTextCtrl;
    protected SmartActorAnimFSM aet;
    protected StateMachine stateMachine;
    protected State normal;

    /// <summary>
    /// 服务器ID即其信息的实例ID
    /// </summary>
    public override ulong id
    {
        get { return actorInfo.ServerInstanceID; }
    }

    public int Camp
    {
        get { return actorInfo.Camp; }
    }

    /// <summary>
    /// 实际移动速度
    /// </summary>
    public float CurRealSpeed
    {
        get { return moveFSM == null ? 0f : moveFSM.speed; }
        set
        {
            if (moveFSM != null)
            {
                moveFSM.speed = value;
            }
        }
    }

    protected virtual void Awake()
    {
        stateMachine = new StateMachine();
        InitStateMachine();
    }

    /// <summary>
    /// 模型就绪：找到模型上的控制器并注册事件
    /// </summary>
    protected virtual void Init()
    {
        aet = GetComponentInChildren<SmartActorAnimFSM>();
        rendererCtrl = GetComponentInChildren<SmartActorRendererCtrl>();
        fxCtrl = GetComponent<FXCtrl>();
        Regist();
    }

    protected virtual void InitAnimation()
    {
        aet.StartStateMachine();
    }

    protected virtual void InitStateMachine()
    {
        normal = new State("normal", stateMachine);
        stateMachine.initState = normal;
    }

    protected virtual void Regist()
    {
    }

    public virtual void UnRegist()
    {
        RegistMoveEvent(false);
    }

    protected virtual void OnDestroy()
    {
        UnRegist();
    }

    /// <summary>
    /// 移动时更新所在的格子
    /// </summary>
    public void RegistMoveEvent(bool _regist)
    {
        if (moveFSM == null) return;
        moveFSM.OnPositionChange -= UpdateSector;
        if (_regist)
        {
            moveFSM.OnPositionChange += UpdateSector;
        }
    }

    /// <summary>
    /// 显示或隐藏模型
    /// </summary>
    public void Show(bool _show)
    {
        if (animationRoot != null)
        {
            animationRoot.gameObject.SetActive(_show);
        }
    }

    /// <summary>
    /// 死亡（_immediately为直接倒地，不播死亡过程）
    /// </summary>
    public void Dead(bool _immediately)
    {
        isDead = true;
        StopMovingTo();
        if (aet != null)
        {
            aet.Dead(_immediately);
        }
    }

    public void StopMovingTo()
    {
        if (moveFSM != null)
        {
            moveFSM.StopMovingTo();
        }
    }
}
