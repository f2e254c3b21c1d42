/*
 * An object of the scene (player, monster, npc, pet, dropped item, fly point): its server id, its
 * kind, and the sector (one-unit cell) it stands on; moving into another sector is told by
 * onSectorChanged.
 */
using System;
using UnityEngine;

public class InteractiveObject : MonoBehaviour
{
    protected ulong id_;
    public ObjectType typeID = ObjectType.Unknown;
    public GameStage.Sector curSector;
    /// <summary>
    /// 换了所在的格子（旧格子，新格子）
    /// </summary>
    public Action<GameStage.Sector, GameStage.Sector> onSectorChanged;
    /// <summary>
    /// 模型未加载的替身
    /// </summary>
    protected bool isDummy_ = false;

    /// <summary>
    /// 服务器ID
    /// </summary>
    public virtual ulong id
    {
        get { return id_; }
        set { id_ = value; }
    }

    public bool isDummy
    {
        get { return isDummy_; }
    }

    /// <summary>
    /// 按当前位置更新所在的格子
    /// </summary>
    public void UpdateSector()
    {
        GameStage.Sector old = curSector;
        int c = (int)transform.position.x;
        int r = (int)transform.position.z;
        if (old != null && old.c == c && old.r == r) return;
        curSector = new GameStage.Sector(c, r);
        if (onSectorChanged != null)
        {
            onSectorChanged(old, curSector);
        }
    }
}
