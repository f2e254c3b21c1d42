/*
 * The renderers of an actor's model: the layer they are drawn on (the actor's own, or a changed
 * one such as the preview's), and the actor and effects they show.
 */
using UnityEngine;

public class SmartActorRendererCtrl : MonoBehaviour
{
    protected int originalLayer;
    protected ActorInfo actorInfo;
    protected FXCtrl fxCtrl;

    /// <summary>
    /// 设置模型本来的层
    /// </summary>
    public void ResetOriginalLayer(int _layer)
    {
        originalLayer = _layer;
    }

    /// <summary>
    /// 模型回到本来的层
    /// </summary>
    public void ResetLayer()
    {
        gameObject.SetMaskLayer(originalLayer);
    }

    public void Init(ActorInfo _info, FXCtrl _fxCtrl)
    {
        actorInfo = _info;
        fxCtrl = _fxCtrl;
    }
}
