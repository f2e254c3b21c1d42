/*
 * One row of the main screen's task list: the task's name, its goal and a mark of its state
 * (untaken, in progress, finished, as the npc talk marks them). CreateNew clones the row under a
 * parent.
 */
using UnityEngine;

public class TaskListSingle : MonoBehaviour
{
    public UILabel taskName;
    public UILabel taskGoal;
    public UISprite taskState;

    protected TaskInfo myTaskInfo;

    public TaskInfo MyTaskInfo
    {
        get { return myTaskInfo; }
        set
        {
            myTaskInfo = value;
            taskName.text = "[b]" + value.TaskName;
            taskGoal.text = value.TaskGoalText;
            switch (value.TaskState)
            {
                case TaskStateType.UnTake:
                    taskState.spriteName = "Pic_jingtanghao";
                    break;
                case TaskStateType.Process:
                    taskState.spriteName = "Pic_wenhaohui";
                    break;
                case TaskStateType.Finished:
                    taskState.spriteName = "Pic_wenhao";
                    break;
            }
        }
    }

    public TaskListSingle CreateNew(Transform _parent, int _index)
    {
        return UIUtil.CreateGameObject(_parent.gameObject, gameObject).GetComponent<TaskListSingle>();
    }
}
