/*
 * Renders one guild technology card: icon, level, current attribute bonus, next-level bonus, and
 * either an exp bar with a level-up button, a max-level marker or, when the guild lacks the
 * building, a gray icon with its opening level. SetData finds the guild's building data by the
 * technology id and reads config step rows for the current and next level; needexp 0 marks the top
 * level. The level-up click checks the development authority and guild resources before passing
 * the building data to the caller's callback. CreateNew instantiates the card prefab under a
 * parent and returns its component.
 */
using UnityEngine;
using System;

public class GuildBuildingItem : MonoBehaviour
{
    public UITexture icon;
    public UILabel nameLab;
    public UILabel lvLab;
    public GameObject conditionObj;
    public UILabel conditionLv;
    public UISlider slider;
    public UILabel sliderNum;
    public UIButton lvUpBtn;
    public GameObject maxLvObj;
    public UILabel propNameLab;
    public UILabel propLab;
    public GameObject nextProp;
    public UILabel nextPropLab;

    /// <summary>
    /// Building state from GuildInfo, null when the guild has none; the level-up handler captures
    /// it.
    /// </summary>
    private GuildBuildingData data;

    public void SetData(TechnologyRef _refData, GuildInfo _myInfo, Action<GuildBuildingData> _callback)
    {
        data = _myInfo.GetGuildBuildingDic(_refData.id);
        // Level 1 is used for the config lookups when the building is not owned, so a locked card
        // shows the level-1 bonus.
        int myLv = 1;
        int watchId = _refData.id;
        if (data != null)
        {
            myLv = data.buildingLv;
        }
        TechnologyStepRef tempCurRef = ConfigMng.Instance.GetTechnologyExpRef(watchId, myLv);
        // needexp 0 marks the top level, so no next-level row is looked up.
        if (tempCurRef.needexp == 0)
        {
            nextProp.SetActive(false);
        }
        else
        {
            // E.g. at level 3 the card shows level 4's propVal as the next bonus.
            TechnologyStepRef tempNextRef = ConfigMng.Instance.GetTechnologyExpRef(watchId, myLv + 1);
            nextProp.SetActive(true);
            nextPropLab.text = "[b]" + tempNextRef.propVal;
        }
        if (_refData != null)
        {
            Texture tempTex = exResources.GetResource(ResourceType.TEXTURE, _refData.pic) as Texture;
            if (tempTex != null)
            {
                icon.mainTexture = tempTex;
                tempTex = null;
            }
        }
        
        nameLab.text = "[b]" + _refData.technologyName;

        propNameLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)tempCurRef.propid);
        propLab.text = "[b]" + tempCurRef.propVal;
        maxLvObj.SetActive(false);
        if (data != null)
        {
            if (icon != null)
            {
                // Owned buildings use the normal shader; unowned ones get the gray shader and a
                // gray tint below.
                icon.shader = Shader.Find("Unlit/Transparent Colored");
            }
            lvLab.text = "[b]" + data.buildingLv.ToString();
            conditionObj.SetActive(false);
            if (tempCurRef.needexp == 0)
            {
                slider.gameObject.SetActive(false);
                lvUpBtn.gameObject.SetActive(false);
                maxLvObj.SetActive(true);
            }
            else
            {
                slider.gameObject.SetActive(true);
                lvUpBtn.gameObject.SetActive(true);
                sliderNum.text = "[b]" + data.exp.ToString() + "/" + tempCurRef.needexp.ToString();
                // Float division, e.g. 30 of 120 exp fills a quarter of the bar.
                slider.value = (float)data.exp / (float)tempCurRef.needexp;
            }
        }
        else
        {

            propNameLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)tempCurRef.propid);
            propLab.text = "[b]" + tempCurRef.propVal.ToString();
            if (icon != null)
            {
                icon.shader = Shader.Find("Unlit/Transparent Colored Gray");
            }
            icon.color = Color.gray;
            slider.gameObject.SetActive(false);
            lvUpBtn.gameObject.SetActive(false);
            conditionObj.SetActive(true);
            // An unowned building shows level 0 and the guild level needed to open it.
            lvLab.text = "[b]0";
            conditionLv.text = "[b]" + _refData.openLevel.ToString();
        }

        // The click handler is replaced on every SetData and captures this call's _myInfo, data
        // and _callback.
        UIEventListener.Get(lvUpBtn.gameObject).onClick = x =>
            {
                if (_myInfo.Authority.development == 0)
                {
                    GameCenter.messageMng.AddClientMsg(69);
                    return;
                }
                // With zero guild resources message 79 is shown and the callback is not called.
                if (_myInfo.GuildRes == 0)
                {
                    GameCenter.messageMng.AddClientMsg(79);
                }
                else if (_callback != null)
                {
                    _callback(data);
                }
            };
    }

    /// <summary>
    /// Instantiates the GUI prefab, resets its local position and scale, and adds a
    /// GuildBuildingItem if the prefab lacks one.
    /// </summary>
    public static GuildBuildingItem CreateNew(Transform _parent)
    {
        
        GameObject obj = null;
        UnityEngine.Object resObj = exResources.GetResource(ResourceType.GUI, "Society/Single_scientific_card (Texture)");
        obj = Instantiate(resObj) as GameObject;
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        resObj = null;

        GuildBuildingItem item = obj.GetComponent<GuildBuildingItem>();
        if (item == null)
        {
            return obj.AddComponent<GuildBuildingItem>();
        }
        return item;
    }
}
