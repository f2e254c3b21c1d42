/*
 * Shows one way to obtain an item. Clicking its button closes every tooltip and all open screens,
 * then jumps to the screen the source names. Some target screens get their state set up first. In
 * arena, battlefield, country war, dungeon and sky ladder scenes a client message is shown
 * instead, and OnClick is not raised.
 */
using UnityEngine;
public class ObtainObject : MonoBehaviour {

    public UILabel obtainName;  //获得途径名
    public UILabel obtainSysName;//获得系统名称
    public UISprite obtainIcon;//图标
    public GameObject obtainBtn;

    private SourceRef sourceInfo;

    public System.Action<GameObject> OnClick;

    private void Awake()
    {
        // TurnToGUI reads sourceInfo, so FillSource must run before the button can be pressed.
        UIEventListener.Get(obtainBtn).onClick = TurnToGUI;
    }
    public void FillSource(SourceRef source)
    {
        sourceInfo = source;

        obtainName.text = sourceInfo.sourceName;
        // The system name comes from the open-system config, looked up by the source's sysId.
        SysOpenRef opsInfo = ConfigMng.Instance.GetSysOpenRefBySysID(sourceInfo.sysId);
        obtainSysName.text = opsInfo.sysName;
        obtainIcon.spriteName = sourceInfo.pic;
    }
    /// <summary>
    /// 跳转至GUI
    /// </summary>
    protected void TurnToGUI(GameObject obj)
    {
        ToolTipMng.CloseAllTooltip();
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        UnityEngine.Debug.Log(sourceInfo.guiType + ":" + sourceInfo.subWndType);
        if (sourceInfo.guiType == GUIType.COMMONDREWARD)
        {
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
        }
        else if (sourceInfo.guiType == GUIType.RANDCHEST)
        {
            GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
        }
        else if (sourceInfo.guiType == GUIType.ChapterDungen)
        {
            GameCenter.dungeonMng.C2S_RequestDGFreeNum();
        }
        if (GameCenter.curGameStage.SceneType == SceneType.ARENA
            || GameCenter.curGameStage.SceneType == SceneType.BATTLEFIELD
            || GameCenter.curGameStage.SceneType == SceneType.COUNTRYWARFIELD
            || GameCenter.curGameStage.SceneType == SceneType.DUNGEONS
            || GameCenter.curGameStage.SceneType == SceneType.SKYLADDER)
        {
            GameCenter.messageMng.AddClientMsg(481);
        }
        else
        {
            GameCenter.uIMng.SwitchToUI(sourceInfo.guiType, GUIType.NONE);
            if (OnClick != null)
            {
                // Raised only after a real jump, so the owning box closes only then.
                OnClick(obj);
            }
        }
    }
}
