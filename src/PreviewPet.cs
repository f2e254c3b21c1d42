/*
 * Builds a preview pet in two stages: CreateDummy makes a placeholder object carrying the PetInfo
 * and marks it as a dummy, then StartAsyncCreate runs a coroutine that requests the pet asset
 * through exResources. When the asset arrives, Create parents an instance of it under the
 * placeholder, adds the animation, renderer and FX controllers and calls Init, which moves the
 * renderers to the Preview layer and starts the idle animation. The coroutine polls each frame
 * until that is done, applies the dead state and passes the pet to the caller. The isDummy_ flag
 * decides whether OnDestroy cancels the download or releases the loaded asset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 预览宠物
/// </summary>
public class PreviewPet : SmartActor 
{
    public PreviewConfigType previewConfigType;

    // 用于标记停放在舞台上是否互斥存在 互斥的意思：同一个Prefab同一时间只能有一个实例
    public bool mutualExclusion = true;

    /// <summary>
    /// When left empty, Init never calls InitAnimation, so the pet keeps the idle set by
    /// IdleImmediate.
    /// </summary>
    public string idleAnimName = string.Empty;

    /// <summary>
    /// Narrows the inherited actorInfo to PetInfo; because of the "as" cast, the getter returns
    /// null if the stored info is not a PetInfo.
    /// </summary>
    protected new PetInfo actorInfo
    {
        get { return base.actorInfo as PetInfo; }
        set { base.actorInfo = value; }
    }

    public Vector3 PreviewPosition
    {
        get
        {
            return actorInfo.PreviewPosition;
        }
    }
    public Vector3 PreviewRotation
    {
        get
        {
            return actorInfo.PreviewRotation;
        }
    }

    /// <summary>
    /// Falls back to a bare GameObject when no dummy prefab is set, and sets isDummy_ so that
    /// CreateAsync will accept the object.
    /// </summary>
    public static PreviewPet CreateDummy(PetInfo _info)
    {
        GameObject obj = null;

        if (GameCenter.instance.dummyMobPrefab != null)
        {
            obj = GameObject.Instantiate(GameCenter.instance.dummyMobPrefab) as GameObject;

            obj.name = "Dummy PreviewPet [" + _info.ServerInstanceID + "]";
        }
        else
        {
            obj = new GameObject("Dummy PreviewPet[" + _info.ServerInstanceID + "]");
        }

        obj.tag = "Monster";

        // 添加控制器
        PreviewPet previewPet = obj.AddComponent<PreviewPet>();

        previewPet.actorInfo = _info;
        previewPet.isDummy_ = true;

        return previewPet;
    }

    public void StartAsyncCreate(System.Action<PreviewPet> _callback)
    {
        StartCoroutine(CreateAsync(_callback));
    }

    private IEnumerator CreateAsync(System.Action<PreviewPet> _callback)
    {
        // Only a dummy may load; once Create succeeds isDummy_ is false, so a second call logs an
        // error and stops.
        if (!isDummy_)
        {
            Debug.LogError("You can only start create Mob in dummy: " + actorInfo.ServerInstanceID);
            yield break;
        }

        PreviewPet pet = null;

        bool failed = false;

        pendingDownload = Create(actorInfo,
        (PreviewPet _pet, EResult _result) =>
        {
            if (_result != EResult.Success)
            {
                failed = true;
            }
            else
            {
                pet = _pet;
                //设置缩放
                float per = Mathf.Max(0, actorInfo.PreviewScale);
                if (per == 0)
                    per = 1;
                pet.transform.localScale *= per;
                pendingDownload = null;
            }
        });

        AssetMng.DownloadID downloadTask = pendingDownload;

        // The download is registered with previewManager only when mutualExclusion is set, and the
        // same flag guards ending it below.
        if (mutualExclusion)
        {
            // 新建一个下载的Task
            GameCenter.previewManager.PushDownLoadTask(downloadTask);
        }

        // Waits one frame per pass until the callback has stored the pet and Init has set inited;
        // the failed flag lets a failed load leave the loop instead of waiting forever.
        while (pet == null || !pet.inited)
        {
            // 防止因为加载资源加载失败而死等一直循环            
            if (failed)
            {
                if (mutualExclusion)
                {
                    GameCenter.previewManager.EndDownLoadTask(downloadTask);
                }
                yield break;
            }

            yield return null;
        }

        if (mutualExclusion)
        {
            // 更新Task
            GameCenter.previewManager.EndDownLoadTask(downloadTask);
        }

        pendingDownload = null;

        // Without a current game stage the coroutine stops here, so the caller's callback never
        // runs.
        if (GameCenter.curGameStage == null)
        {
            yield break;
        }

        // 尸体效果
        if (!actorInfo.IsAlive)
        {
            pet.Dead(false);
        }

        pet.isDownloading_ = false;

        if (_callback != null)
        {
            _callback(pet);
        }
    }

    protected AssetMng.DownloadID Create(PetInfo _info, System.Action<PreviewPet, EResult> _callback)
    {
        return exResources.GetPet(_info.Assetname, (GameObject _asset, EResult _result) =>
        {
            if (_result != EResult.Success)
            {
                _callback(null, _result);
            }
            else
            {
                // pet in the callback is this same component, so the placeholder is renamed and
                // reused instead of creating a new actor.
                gameObject.name = "Preview Pet[" + _info.ServerInstanceID + "]";

                GameObject prefabInstance = GameObject.Instantiate(_asset) as GameObject;

                prefabInstance.name = _asset.name;

                prefabInstance.transform.parent = gameObject.transform;

                prefabInstance.transform.localEulerAngles = Vector3.zero;
                prefabInstance.transform.localPosition = Vector3.zero;

                #region 添加控制器
                prefabInstance.AddComponent<SmartActorAnimFSM>();
                prefabInstance.AddComponent<SmartActorRendererCtrl>();
                FXCtrl fxCtrl = prefabInstance.gameObject.AddComponent<FXCtrl>();
                fxCtrl.canShowShadow = false; // 不显示阴影
                #endregion

                // Toggling the instance off and on makes Unity run OnDisable and then OnEnable on
                // the newly added components.
                prefabInstance.SetActive(false);
                prefabInstance.SetActive(true);

                // Clearing the dummy flag switches OnDestroy from cancelling the download to
                // releasing the asset.
                isDummy_ = false;

                Init();

                _callback(this, _result);
            }
        });
    }

    protected override void Init()
    {
        base.Init();

        // 生物使用自己的生物动画状态机
        aet = aet as MobAnimFSM;        

        rendererCtrl = gameObject.GetComponentInChildrenFast<MobRendererCtrl>(false);

        // 由于是继承来的图层会被改变
        rendererCtrl.SetLayer(LayerMask.NameToLayer("Preview"));

        rendererCtrl.Init(actorInfo, fxCtrl);

        inited_ = true;

        if (aet != null)
        {
            aet.StartStateMachine();            
            if (moveFSM != null)
            {
                if (moveFSM.isMoving)
                {
                    aet.Move();
                }
                else
                {
                    aet.Idle();
                }
            }
			// Runs after the Move or Idle choice, so the state machine always ends up idling
			// immediately.
			aet.IdleImmediate();

            if (idleAnimName != string.Empty)
            {
                InitAnimation();
            }
        }
        else
        {
            Debug.LogError("宠物" + gameObject.name + "没有动画组件!");
        }

        if (rendererCtrl)
        {
            rendererCtrl.Show(true, false);
        }
    }

    protected override void InitAnimation()
    {
        aet.SetupIdleAndMoveAnimationName(idleAnimName, "move2");
        aet.SetInCombat(false);
        aet.Movie();
    }

    protected void OnDestroy()
    {
        base.OnDestroy();

        if (isDummy_)
        {
            AssetMng.instance.CancelDownload(pendingDownload);
        }
        else
        {
            var petInfoDic = GameCenter.sceneMng.PetInfoDictionary;
            // The asset stays cached if the pet currently shown in petMng, or any PetInfo in the
            // scene dictionary, has the same Prof.
            bool useCache = false;

            // 界面上是否正在使用这个预览资源，不能释放
            if (GameCenter.petMng.CurPetInfo != null && actorInfo.Prof == GameCenter.petMng.CurPetInfo.Prof)
            {
                useCache = true;
            }

            if (!useCache)
            {
                foreach (PetInfo pi in petInfoDic.Values)
                {
                    if (pi.Prof == actorInfo.Prof)
                    {
                        // 有使用同样prefab的PetInfo，不能释放缓存
                        useCache = true;
                        break;
                    }
                }
            }

            if (!useCache)
            {
                // Unloads by the persistent-data path built from Assetname, the same name Create
                // used to load the asset.
                AssetMng.instance.UnloadUrl(AssetMng.GetPathWithExtension(actorInfo.Assetname, AssetPathType.PersistentDataPath));
            }
        }

        // The controllers are destroyed and their references cleared on both the dummy and loaded
        // paths.
        GameObject.Destroy(rendererCtrl);
        rendererCtrl = null;

        GameObject.Destroy(this.aet);
        this.aet = null;

        GameObject.Destroy(this.headTextCtrl);
        this.headTextCtrl = null;

        GameObject.Destroy(this.fxCtrl);
        this.fxCtrl = null;
    }
}
