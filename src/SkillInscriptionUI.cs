/*
 * Displays one inscription entry in a panel row and sends open or upgrade requests for it. Init
 * must be called with an entry before the buttons act. It copies icon, name, description and level
 * into the labels, then shows the max-level marker, the open button with its costs, or the upgrade
 * button with its costs. The handlers wired in Awake send the entry's config id to the skill
 * manager, and redrawing afterwards is left to a later Init.
 */
using UnityEngine;

public class SkillInscriptionUI : MonoBehaviour
{
    /// <summary>
    /// 图标
    /// </summary>
    public UISprite icon;
    /// <summary>
    /// 效果
    /// </summary>
    public UILabel name;
    /// <summary>
    /// 描述
    /// </summary>
    public UILabel des;
    /// <summary>
    /// 等级
    /// </summary>
    public UILabel level;
    /// <summary>
    /// 开启 金币需求
    /// </summary>
    public UILabel openCoinNum;
    /// <summary>
    /// 开启   材料需求
    /// </summary>
    public UILabel openMaterialNum;
    /// <summary>
    /// 开启按钮
    /// </summary>
    public UIButton openBtn;
    /// <summary>
    /// 升级  金币需求
    /// </summary>
    public UILabel upLevelCoinNum;
    /// <summary>
    /// 升级  材料需求
    /// </summary>
    public UILabel upLevelMaterialNum;
    /// <summary>
    /// 升级按钮
    /// </summary>
    public UIButton upLevelBtn;
    /// <summary>
    /// 满级物体
    /// </summary>
    public GameObject maxLevelObj;
    /// <summary>
    /// 费用物体
    /// </summary>
    public GameObject upFeeObj;


    /// <summary>
    /// Set by Init. Until then it is null, and Open and UpLevel only log.
    /// </summary>
    protected SkillInscriptionUIInfo curInfo;

    void Awake()
    {
        UIEventListener.Get(openBtn.gameObject).onClick = Open;
        UIEventListener.Get(upLevelBtn.gameObject).onClick = UpLevel;
    }
    void OnEnable()
    {

    }
    void OnDisable()
    {

    }

    public void Init(SkillInscriptionUIInfo _info)
    {
        if (_info == null)
        {
            Debug.LogError("_info==null");
            return;
        }
        curInfo = _info;
        icon.spriteName = curInfo.IconName;
        name.text = curInfo.Name;
        des.text = curInfo.Des;
        level.text = curInfo.Level.ToString();
        //满级
        maxLevelObj.SetActive(curInfo.IsMaxLevel);
        // At max level no cost or button is shown, so the rest of the setup is skipped.
        if (maxLevelObj.activeSelf)
        {
            openBtn.gameObject.SetActive(false);
            upLevelBtn.gameObject.SetActive(false);
            upFeeObj.gameObject.SetActive(false);
            return;
        }
        upFeeObj.gameObject.SetActive(true);
        openBtn.gameObject.SetActive(!curInfo.IsOpen);
        if (openBtn.gameObject.activeSelf)
        {
            openBtn.isEnabled = curInfo.OpenFeeIsEnough;
            openCoinNum.text = curInfo.OpenCoinFeeText;
            // Material text reads owned/needed, e.g. 3/5, with the red color tag put in front when
            // owned is below needed. The needed count is parsed back from the fee text, which is
            // an int written with ToString.
            openMaterialNum.text = GameCenter.inventoryMng.GetNumberByID(curInfo.CurRef.unlock) + "/" + _info.OpenMaterialFeeText;
            if(GameCenter.inventoryMng.GetNumberByID(curInfo.CurRef.unlock) < int.Parse(_info.OpenMaterialFeeText))
            {
                openMaterialNum.text = "[ff0000]" + openMaterialNum.text;
            }
        }
        // The open and upgrade buttons are exclusive: open for an entry the server has not
        // reported, upgrade once it has.
        upLevelBtn.gameObject.SetActive(curInfo.IsOpen);
        if (curInfo.IsOpen)
        {
            upLevelBtn.isEnabled = curInfo.UpLevelFeeIsEnough;
            upLevelCoinNum.text = curInfo.UpLevelCoinFeeText;
            // The upgrade material count uses the same CurRef.unlock item as opening.
            upLevelMaterialNum.text = GameCenter.inventoryMng.GetNumberByID(curInfo.CurRef.unlock) + "/" + _info.UpLevelMaterialFeeText;
            if (GameCenter.inventoryMng.GetNumberByID(curInfo.CurRef.unlock) < int.Parse(_info.UpLevelMaterialFeeText))
            {
                upLevelMaterialNum.text = "[ff0000]" + upLevelMaterialNum.text;
            }
        }
    }

    protected void Open(GameObject _obj)
    {
        if(curInfo != null)
        {
            GameCenter.skillMng.C2S_OpenSkillInscription(curInfo.CurRef.id);
        }
        else
        {
            Debug.LogError("curInfo == null");
        }
    }

    protected void UpLevel(GameObject _obj)
    {
        if (curInfo != null)
        {
            GameCenter.skillMng.C2S_UpLevelSkillInscription(curInfo.CurRef.id);
        }
        else
        {
            Debug.LogError("curInfo == null");
        }
    }
}
