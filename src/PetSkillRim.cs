/*
 * A skill slot of a pet: the rim in the colour of the learnt book's grade, the book's icon, name
 * and property; an empty slot shows none of them.
 */
using UnityEngine;

public class PetSkillRim : MonoBehaviour
{
    /// <summary>
    /// 蓝、紫、橙色的边框（RimColor减1）
    /// </summary>
    public GameObject[] rims = new GameObject[3];
    public UISprite petSkillIcon;
    public UILabel skillName;
    public UILabel skillProp;

    /// <summary>
    /// 显示（_show）颜色为_color的技能槽，或清空它
    /// </summary>
    public void SetActive(RimColor _color, bool _show)
    {
        for (int i = 0; i < rims.Length; i++)
        {
            if (rims[i] != null)
            {
                rims[i].SetActive(_show && i == (int)_color - 1);
            }
        }
        petSkillIcon.gameObject.SetActive(_show);
        skillName.gameObject.SetActive(_show);
        skillProp.gameObject.SetActive(_show);
    }
}
