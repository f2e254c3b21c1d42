/*
 * Flies an item icon from a start transform's local position to a target point over durationTime
 * seconds using a position tween. DestorySelf removes the whole object when called.
 */
using UnityEngine;

public class ShowItem : MonoBehaviour
{
    public UISprite icon;
    public TweenPosition postion;
    public float durationTime = 2;

    public void FillInfo(EquipmentInfo _info, Transform _begin, Vector3 _end)
    {
        if (_info == null)
        {
            Debug.LogError("_info为空");
            return;
        }

        if (_begin == null)
        {
            Debug.LogError("_begin为空");
            return;
        }

        if (icon != null)
        {
            icon.spriteName = _info.IconName;
        }

        if (postion != null)
        {
            // Resetting before assigning from and to lets the tween replay from the start on each
            // FillInfo call.
            postion.ResetToBeginning();

            postion.from = _begin.transform.localPosition;
            postion.to = _end;
            postion.delay = 0;
            postion.duration = durationTime;
            postion.PlayForward();
        }

    }

    public void DestorySelf()
    {
        GameObject.Destroy(this.gameObject);
    }
}
