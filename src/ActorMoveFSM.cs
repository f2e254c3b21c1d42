/*
 * Moves an actor: each frame it walks toward the destination at speed (units a second) and tells
 * OnPositionChange; it stops there, or when stopped or locked.
 */
using System;
using UnityEngine;

public class ActorMoveFSM : MonoBehaviour
{
    public float speed;
    public bool isMoving = false;
    protected bool isLocked = false;
    protected Vector3 destPos;
    /// <summary>
    /// 位置变了
    /// </summary>
    public Action OnPositionChange;

    public void MoveTo(Vector3 _pos)
    {
        if (isLocked) return;
        destPos = _pos;
        isMoving = true;
    }

    public void StopMovingTo()
    {
        isMoving = false;
    }

    /// <summary>
    /// 朝向（绕竖直轴的角度）
    /// </summary>
    public void FaceTo(float _angle)
    {
        transform.localEulerAngles = new Vector3(0, _angle, 0);
    }

    public void LockMoving()
    {
        isLocked = true;
        isMoving = false;
    }

    public void UnLockMoving()
    {
        isLocked = false;
    }

    void Update()
    {
        if (!isMoving) return;
        Vector3 offset = destPos - transform.position;
        float step = speed * Time.deltaTime;
        if (offset.magnitude <= step)
        {
            transform.position = destPos;
            isMoving = false;
        }
        else
        {
            transform.position = transform.position + offset.normalized * step;
        }
        if (OnPositionChange != null)
        {
            OnPositionChange();
        }
    }
}
