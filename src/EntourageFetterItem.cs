/*
 * Renders one bond row of the entourage UI from a bond config record and the owning entourage's
 * state, and wires up its upgrade button. SetData first resets the toggled widgets through
 * SetAllFalse, then takes one of two branches. If the bond is held (its id is a key in
 * FettersDic), the row shows the current level, the current bonus, and one of three things: the
 * upgrade cost, the target's unmet requirements, or the max-level marker. If it is not yet held,
 * the row shows the target entourage greyed out with its level-1 bonus. CreateNew instantiates the
 * row prefab under a parent and returns its component.
 */
using UnityEngine;

public class EntourageFetterItem : MonoBehaviour {

    public UILabel nameLab;
    public UILabel levLab;
    public UISpriteEx icon;

    public GameObject activeObj;
    public UILabel curLvPropLab;
    public GameObject noCurPropObj;
    public UILabel nextLvPropLab;
    public GameObject noNextPropObj;
    public GameObject noActivePropObj;
    public GameObject activePropObj;


    public GameObject notActiveObj;
    public UILabel activeNeedLab;


    public GameObject upNeedObj;
    public UILabel levUpNeedLab;
    public UILabel levUpNeedNumLab;


    public GameObject canUpObj;

    public UISprite costIcon;
    public UILabel costNum;
    public UIButton lvUpBtn;


    public GameObject maxLevObj;

    public void SetData( FiliationRef _refData, EntourageInfo _info ) {
        // The reset comes first because both branches below mostly switch widgets on, so a reused
        // row would otherwise keep panels from its previous data.
        SetAllFalse();
        nameLab.text = "[b]" + _refData.friendlyName;
        if ( _info.FettersDic.ContainsKey( _refData.id ) ) {
            int _lv = ( int )_info.FettersDic[_refData.id].fetter_lev;
            // For example, level 3 with maxLevel 5 shows "3/5", with the "/5" part inside an NGUI
            // colour tag.
            levLab.text = "[b]" + _lv + "[F7A043FF]/" + _refData.maxLevel + "[-]";
            notActiveObj.SetActive( false );
            activeObj.SetActive( true );
            // In this branch the target is looked up among owned entourages, while the not-held
            // branch reads it from config; the checks below need its live level and star count.
            EntourageInfo _target = GameCenter.entourageMng.GetEntourageInfoById( _refData.targetEntourageId );
            FiliationLevelStepRef _levelRef = ConfigMng.Instance.GetFiliationLvRef( _refData.id, _lv );     // 当前等级
            // If the step for the current level is missing, the method stops here, so the icon,
            // property and upgrade panels stay in their reset state.
            if ( _levelRef == null ) {
                Debug.LogError( "佣兵ID为：" + _refData.id + "的羁绊的配置数据有误！" );
                return;
            }
            icon.spriteName = _target.HeadIcon;
            icon.IsGray = UISpriteEx.ColorGray.normal;

            curLvPropLab.gameObject.SetActive( true );
            curLvPropLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName( ( ActorPropertyTag )_levelRef.propType ) + "+" + _levelRef.propVal;
            // Below max level the next step's bonus is previewed; at max level the max marker and
            // the no-next-bonus placeholder are shown instead.
            if ( _lv < _refData.maxLevel ) {

                FiliationLevelStepRef _nextLevelRef = ConfigMng.Instance.GetFiliationLvRef( _refData.id, _lv + 1 );

                // Upgrade is offered only when the target meets both thresholds stored on the
                // current step. For example, requireTargetLevel 30 with requireTargetStarNum 2
                // needs a level of at least 30 and at least 2 stars.
                if ( _target.CurLevel >= _levelRef.requireTargetLevel && _target.CurStarNum >= _levelRef.requireTargetStarNum ) {
                    // 强化
                    canUpObj.SetActive( true );
                    costIcon.spriteName = new EquipmentInfo( _levelRef.upgradeItemType, EquipmentBelongTo.PREVIEW ).IconName;
                    costNum.text = "[b]" + _levelRef.itemNum;
                    // The handler is assigned, not added, on each SetData call, so a click uses
                    // only the latest captured _levelRef and _refData.
                    UIEventListener.Get( lvUpBtn.gameObject ).onClick = ( _g ) => {
                        int _num = GameCenter.inventoryMng.GetNumberByID( _levelRef.upgradeItemType );
                        // With too few items, quick buy opens for the shortfall and the upgrade
                        // request is sent from its callback. For example, needing 10 with 4 in the
                        // bag asks to buy 6.
                        if ( _num < _levelRef.itemNum ) {
                            GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo ( _levelRef.upgradeItemType, _levelRef.itemNum - _num, EquipmentBelongTo.PREVIEW ),
                                delegate() {
                                    GameCenter.entourageMng.C2S_FetterUp( _refData.id );
                                } );
                        }
                        else {
                            GameCenter.entourageMng.C2S_FetterUp( _refData.id );
                        }
                    };
                }
                else {
                    upNeedObj.SetActive( true );
                    levUpNeedLab.text = "[b]" + _target.Name + _levelRef.requireTargetStarNum;
                    levUpNeedNumLab.text = "[b]" + _levelRef.requireTargetLevel;
                }

                nextLvPropLab.gameObject.SetActive( true );
                nextLvPropLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName( ( ActorPropertyTag )_nextLevelRef.propType ) + "+" + _nextLevelRef.propVal;
            }
            else {
                maxLevObj.SetActive ( true );
                noNextPropObj.SetActive( true );

            }

        }
        else {    // 还没获得
            // Not held: the target comes from config, the icon is greyed, the level shows 0 of
            // max, and the preview bonus is that of step 1.
            EntourageRef _target = ConfigMng.Instance.GetEntourageRef( _refData.targetEntourageId );
            FiliationLevelStepRef _levelRef = ConfigMng.Instance.GetFiliationLvRef( _refData.id, 1 );
            notActiveObj.SetActive( true );
            activeNeedLab.text = "[b]" + _target.petname;
            icon.spriteName = _target.headIcon;
            icon.IsGray = UISpriteEx.ColorGray.Gray;

            levLab.text = "[b]0[F7A043FF]/" + _refData.maxLevel + "[-]";
            noCurPropObj.SetActive( true );     // 目前没有属性


            // SetAllFalse left activePropObj on, so it is turned off here in favour of the
            // not-active placeholder.
            noActivePropObj.gameObject.SetActive( true );
            activePropObj.gameObject.SetActive( false );
            nextLvPropLab.gameObject.SetActive( true );
            nextLvPropLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName( ( ActorPropertyTag )_levelRef.propType) + "+" + _levelRef.propVal;

        }
    }

    /// <summary>
    /// Hides every optional panel; activePropObj is the one exception, starting visible and being
    /// hidden only by the not-held branch.
    /// </summary>
    private void SetAllFalse() {
        notActiveObj.SetActive( false );
        activeObj.SetActive( false );
        curLvPropLab.gameObject.SetActive( false );
        nextLvPropLab.gameObject.SetActive( false );
        canUpObj.SetActive( false );
        upNeedObj.SetActive( false );
        maxLevObj.SetActive( false );

        noNextPropObj.SetActive( false );
        noCurPropObj.SetActive( false );
        noActivePropObj.gameObject.SetActive( false );
        activePropObj.gameObject.SetActive( true );

    }

    /// <summary>
    /// Loads the row prefab from the GUI resources and parents it. Local position and scale are
    /// then reset so that the parent grid controls placement.
    /// </summary>
    public static EntourageFetterItem CreateNew( Transform _parent ) {
        GameObject _g = null;
        Object _res = exResources.GetResource( ResourceType.GUI, "Mercenary/Single_yokeme" );
        _g = Object.Instantiate( _res ) as GameObject;
        _res = null;
        _g.transform.parent = _parent;
        _g.SetActive( true );
        _g.transform.localPosition = Vector3.zero;
        _g.transform.localScale = Vector3.one;
        EntourageFetterItem _script = _g.GetComponent<EntourageFetterItem>();

        // Adds the component when the prefab does not already carry one, so the caller always gets
        // a non-null script.
        if ( _script == null ) {
            _script = _g.AddComponent<EntourageFetterItem>();
        }
        return _script;
    }

}
