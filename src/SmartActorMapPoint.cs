/*
 * Places a minimap marker for one SmartActor and moves it whenever that actor changes map sector.
 * SetTarget stores the actor, subscribes to its sector-change event and tints the sprite for mobs
 * by their camp relation to the main player. Each later change puts the marker at the new column
 * times xRate and row times yRate. OnDestroy unsubscribes.
 */
using UnityEngine;

///<summary>
///实体类名：SmartActorMapPoint
///描述：此类实现了在地图上显示的标记
///</summary>
public class SmartActorMapPoint : MonoBehaviour {

    protected SmartActor target;
    protected UISprite us;
    /// <summary>
    /// Cell-to-marker scale. It stays at PI until SetRate is called: with rates 4 and 4, sector
    /// c=10, r=5 gives localPosition (40, 20, 0).
    /// </summary>
    protected float xRate = Mathf.PI;
    protected float yRate = Mathf.PI;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_sm"></param>
    public void SetTarget(SmartActor _sm) {
        target = _sm;
        // The marker is not placed here, so it keeps its current position until the actor's next
        // sector change.
        target.onSectorChanged += OnPositionChange;

        us = gameObject.GetComponent<UISprite>();
        if (us != null && target.typeID == ObjectType.MOB)
        {
            us.color = ConfigMng.Instance.GetRelationColor(GameCenter.curMainPlayer.Camp, _sm.Camp, GameCenter.curGameStage.SceneType);
        }
    }

    /// <summary>
    /// 销毁时移除事件引用
    /// </summary>
    void OnDestroy() {
        if (target != null) {
            // Unsubscribing stops the actor from calling back into a destroyed marker.
            target.onSectorChanged -= OnPositionChange;
            target = null;
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// 根据actor位置调整标记位置
    /// </summary>
    /// <param name="_old"></param>
    /// <param name="_new"></param>
    protected void OnPositionChange(GameStage.Sector _old, GameStage.Sector _new) {
        // The comparison of this with null uses Unity's overloaded equality, so it is true once
        // the component is destroyed. Dummy actors never move their marker.
        if (this ==null || target ==null || target.isDummy || transform == null) {
            return;
        }
        transform.localPosition = new Vector3(_new.c * xRate,_new.r * yRate,0);
    }

    public void SetRate(float _xRate, float _yRate)
    {
        xRate = _xRate;
        yRate = _yRate;
    }
}
