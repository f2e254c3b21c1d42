/*
 * One step of a route: either a fixed position, ready at once, or an object given by type and ID
 * that TryGenTarget looks up in the current stage when needed. PathFindUtility queues these steps,
 * and each step keeps its resolved object in target.
 */
using UnityEngine;

public class TaskSinglePath
{
    public ObjectType targetType;
    public ulong targetID;
    public bool inited;
    public InteractiveObject target;
    public Vector3 targetPos;
    public ActionTypeAfterReach actionTypeAfterReach;
    public TaskSinglePath(Vector3 _targetPos)
    {
        targetPos = _targetPos;
        inited = true;
    }
    /// <summary>
    /// Creates an unresolved step; TryGenTarget looks up its object later.
    /// </summary>
    public TaskSinglePath(ObjectType _type, int _id)
    {
        targetType = _type;
        targetID = (ulong)_id;
        inited = false;
    }
    public TaskSinglePath(InteractiveObject _taget)
    {
        inited = true;
        target = _taget;
        // A null object logs an error and leaves the step unresolved, with no type or ID.
        if (_taget == null)
        {
            Debug.LogError("传入的目标对象为空！无法寻路！");
            inited = false;
            return;
        }
        targetType = _taget.typeID;
        targetID = _taget.id;

    }
    /// <summary>
    /// 任务跳转
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_targetPos"></param>
    public TaskSinglePath(ActionTypeAfterReach _type, Vector3 _targetPos)
    {
        actionTypeAfterReach = _type;
        targetPos = _targetPos;
        inited = true;
    }
    public bool TryGenTarget()
    {
        // Any non-zero targetPos marks a position step that needs no lookup; zero means no
        // position was set.
        if (targetPos != Vector3.zero)
        {
            return true;
        }

        if (!inited || target == null)
        {
            // NPC steps match by type among the NPC infos, as TraceToNpc does; other types are
            // fetched from the stage by type and ID. inited records whether an object was found,
            // so a failed lookup is retried on the next call.
            if (targetType == ObjectType.NPC)
            {
                if (targetID < 0)
                {
                    return false;
                }
                NPC targetNpc = null;
                var dic = GameCenter.sceneMng.NPCInfoDictionary;
                if (dic != null)
                {
                    foreach (NPCInfo info in dic.Values)
                    {
                        if (info.Type == (long)targetID)
                        {
                            targetNpc = GameStageUtility.GetNPC(GameCenter.curGameStage, info.ServerInstanceID);
                            if (targetNpc != null)
                                break;
                        }
                    }
                }
                target = targetNpc;
                inited = target != null;
            }
            else
            {
                target = GameCenter.curGameStage.GetObject(targetType, targetID);
                inited = target != null;
            }
        }

        return inited;
    }
}
