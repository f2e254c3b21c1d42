/*
 * The story chapter the player is in (pt_chapter_info_d019): its name, icon and the tasks it needs
 * from its storyReward row, the tasks done, and the last chapter whose reward was taken. Chapters
 * are numbered from 1, so the last one's id is the table's size. Each message tells OnChapterEvent.
 */
using System;
using st.net.NetBase;

public class ChapterMng
{
    /// <summary>
    /// 章节进度更新
    /// </summary>
    public Action OnChapterEvent;
    protected StoryRewardRef curRef;
    protected int curTaskNum;
    protected int hasGetChapterID;

    public static ChapterMng CreateNew()
    {
        if (GameCenter.chapterMng == null)
        {
            ChapterMng mng = new ChapterMng();
            mng.Init();
            return mng;
        }
        GameCenter.chapterMng.UnRegist();
        GameCenter.chapterMng.Init();
        return GameCenter.chapterMng;
    }

    protected void Init()
    {
        curRef = null;
        curTaskNum = 0;
        hasGetChapterID = 0;
        MsgHander.Regist(0xD019, S2C_ChapterInfo);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD019, S2C_ChapterInfo);
    }

    protected void S2C_ChapterInfo(Pt _pt)
    {
        pt_chapter_info_d019 pt = _pt as pt_chapter_info_d019;
        if (pt == null) return;
        curRef = ConfigMng.Instance.GetChapterRef((int)pt.chapter_id);
        curTaskNum = (int)pt.finish_num;
        hasGetChapterID = (int)pt.reward_id;
        if (OnChapterEvent != null)
        {
            OnChapterEvent();
        }
    }

    public string SysName
    {
        get { return curRef == null ? string.Empty : curRef.name; }
    }

    public string Icon
    {
        get { return curRef == null ? string.Empty : curRef.icon; }
    }

    /// <summary>
    /// 本章要完成的任务数
    /// </summary>
    public int NeedTaskNum
    {
        get { return curRef == null ? 0 : curRef.taskNum; }
    }

    /// <summary>
    /// 本章已完成的任务数
    /// </summary>
    public int CurTaskNum
    {
        get { return curTaskNum; }
    }

    /// <summary>
    /// 本章任务已做完
    /// </summary>
    public bool IsFinish
    {
        get { return curRef != null && curTaskNum >= curRef.taskNum; }
    }

    /// <summary>
    /// 已是最后一章
    /// </summary>
    public bool IsEndChapter
    {
        get { return curRef != null && curRef.id == ConfigMng.Instance.GetChapterRefTableCount(); }
    }

    /// <summary>
    /// 已领奖的最后一章，0为没有
    /// </summary>
    public int HasGetChapterID
    {
        get { return hasGetChapterID; }
    }
}
