/*
 * A pet: in the scene, its instance id, its kind (the PetConfig row, its Prof) and its owner; the
 * row gives its model, speed, random idle and how far it follows and picks up. In the pet window,
 * one of the player's pets as the server lists it: got, out, fighting power, fullness and skill
 * slots. In a preview, the model and placement of a monster row.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class PetInfo : ActorInfo
{
    protected ulong ownerID;
    protected PetRef refData;
    protected MonsterRef previewRef;
    protected pet_list serverData;

    public PetInfo(ulong _id, int _type, ulong _ownerID)
    {
        data = new ActorData();
        data.serverInstanceID = _id;
        data.prof = _type;
        ownerID = _ownerID;
        refData = ConfigMng.Instance.GetPetRef(_type);
    }

    /// <summary>
    /// 宠物列表中的宠物
    /// </summary>
    public PetInfo(pet_list _data)
        : this(0, (int)_data.type, 0)
    {
        serverData = _data;
    }

    /// <summary>
    /// 预览怪物_ref的模型
    /// </summary>
    public PetInfo(MonsterRef _ref)
    {
        data = new ActorData();
        data.serverInstanceID = (ulong)_ref.id;
        previewRef = _ref;
    }

    public void Update(pet_list _data)
    {
        serverData = _data;
    }

    public ulong OwnerInstanceID
    {
        get { return ownerID; }
    }

    public PetRef PetRefData
    {
        get { return refData; }
    }

    public string Assetname
    {
        get { return previewRef != null ? previewRef.res : refData.res; }
    }

    public float StaticSpeed
    {
        get { return refData.speed; }
    }

    public string RandomIdleName
    {
        get { return refData.randIdle; }
    }

    public float RandomIdleTime
    {
        get { return refData.randIdleTime; }
    }

    /// <summary>
    /// 离主人超过此距离就跟上
    /// </summary>
    public float FlowDistance
    {
        get { return refData.followDis; }
    }

    /// <summary>
    /// 主人此距离内的掉落才捡
    /// </summary>
    public float PickUpDistance
    {
        get { return refData.pickDis; }
    }

    public float PreviewScale
    {
        get { return previewRef == null ? 1f : previewRef.previewScale; }
    }

    public Vector3 PreviewPosition
    {
        get { return ToVector(previewRef == null ? null : previewRef.previewPos); }
    }

    public Vector3 PreviewRotation
    {
        get { return ToVector(previewRef == null ? null : previewRef.previewRot); }
    }

    protected static Vector3 ToVector(List<float> _list)
    {
        if (_list == null || _list.Count < 3) return Vector3.zero;
        return new Vector3(_list[0], _list[1], _list[2]);
    }

    /// <summary>
    /// 已获得（未出战）
    /// </summary>
    public bool IsActive
    {
        get { return serverData != null && serverData.state == 1; }
    }

    /// <summary>
    /// 出战中
    /// </summary>
    public bool IsUsing
    {
        get { return serverData != null && serverData.state == 2; }
    }

    /// <summary>
    /// 饱食度满（100）
    /// </summary>
    public bool IsFull
    {
        get { return serverData != null && serverData.fullness >= 100; }
    }

    public int Fighting
    {
        get { return serverData == null ? 0 : (int)serverData.fighting; }
    }

    public string PetDes
    {
        get { return refData == null ? string.Empty : refData.des; }
    }

    public List<string> BuffDesList
    {
        get { return refData == null ? new List<string>() : refData.buffDes; }
    }

    /// <summary>
    /// 技能槽（槽号1起，技能书0为空）
    /// </summary>
    public List<pet_skill_list> SkillList
    {
        get { return serverData == null ? new List<pet_skill_list>() : serverData.skill_list; }
    }

    protected int skillIndex = -1;
    /// <summary>
    /// 上次学习技能书落在的槽（1起），-1为失败
    /// </summary>
    public int SkillIndex
    {
        get { return skillIndex; }
    }

    /// <summary>
    /// 学习技能书的结果：落在的槽_index（-1失败）与新的技能槽
    /// </summary>
    public void UpdateSkill(int _index, List<pet_skill_list> _list)
    {
        skillIndex = _index;
        if (serverData != null)
        {
            serverData.skill_list = _list;
        }
    }
}
