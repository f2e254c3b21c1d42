/*
 * A task row of the expedition window: the task's name and level and its stars, and for a task in
 * progress the time left; clicking it picks the task.
 */
using System;
using UnityEngine;

public class HeroSingleTask : MonoBehaviour
{
    public UILabel nameLab;
    public UISlider starSlider;
    public UILabel leftTimeLab;

    public static HeroSingleTask CreateNew(Transform _parent)
    {
        GameObject obj = UIUtil.CreateGameObject(_parent.gameObject, exResources.GetResource(ResourceType.GUI, "Hero_expedition/Single_task") as GameObject);
        obj.SetActive(true);
        return obj.GetComponent<HeroSingleTask>();
    }

    /// <summary>
    /// 显示任务_info（_isDoing为进行中的任务，显示剩余时间），点击时回调_callback
    /// </summary>
    public void SetData(HeroExpeditionInfo _info, bool _isDoing, Action<HeroExpeditionInfo> _callback)
    {
        nameLab.text = "[b]" + _info.TaskName + "  LV." + _info.TaskLevel;
        starSlider.value = _info.TaskStar / 6f;
        leftTimeLab.gameObject.SetActive(_isDoing);
        if (_isDoing)
        {
            leftTimeLab.text = "[b]" + TimeSpan.FromSeconds(_info.TaskLeftTime).ToString();
        }
        UIEventListener.Get(gameObject).onClick = delegate(GameObject _obj)
        {
            if (_callback != null)
            {
                _callback(_info);
            }
        };
    }
}
