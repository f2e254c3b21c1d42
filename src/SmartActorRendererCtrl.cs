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

    /// <summary>
    /// 模型换到层_layer（本来的层不变）
    /// </summary>
    public void SetLayer(int _layer)
    {
        gameObject.SetMaskLayer(_layer);
    }

    /// <summary>
    /// 显示或隐藏模型（_fade为渐变，这里没有渐变，立刻生效）
    /// </summary>
    public void Show(bool _show, bool _fade)
    {
        gameObject.SetActive(_show);
    }

    public void Init(ActorInfo _info, FXCtrl _fxCtrl)
    {
        actorInfo = _info;
        fxCtrl = _fxCtrl;
    }
}
