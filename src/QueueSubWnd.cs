/*
 * Queue panel: RefreshQueuePos shows the position and schedules one position request after a delay
 * that grows with the position, so each further poll needs another RefreshQueuePos call. Cancel
 * sends the cancel request, runs OnClickClose, then closes. Pending polls stop on unbind or
 * disable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QueueSubWnd : SubWnd
{

    public UILabel queuePos;

    public GameObject cancelQueue;

    /// <summary>
    /// Seconds to wait before the next position request; starts at 1.
    /// </summary>
    private int queueIndex = 1;


    public System.Action OnClickClose;
    void Awake()
    {
        if (cancelQueue != null)
        {
            UIEventListener.Get(cancelQueue).onClick = OnClickCancelQueue;
        }
    }



    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
        }
        else
        {
            StopAllCoroutines();
        }
    }

    void OnDisable()
    {
        StopAllCoroutines();
    }

    //同步排队信息
    public void RefreshQueuePos(int curQueue)
    {
        queuePos.text = curQueue.ToString();
        // For example, position 5 waits 1 s, 45 waits 3 s, 120 waits 5 s and 200 waits 7 s.
        if (curQueue < 10)
        {
            queueIndex = 1;
        }
        else if (curQueue < 50)
        {
            queueIndex = 3;
        }
        else if (curQueue < 150)
        {
            queueIndex = 5;
        }
        else
        {
            queueIndex = 7;
        }
        //基础1s一请求，随着排队人数增加，请求间隔逐步增加至7秒
        StartCoroutine("StartAskQueue");
    }

    //请求取消排队
    protected void OnClickCancelQueue(GameObject obj)
    {
        GameCenter.loginMng.C2S_CancelQueue();
        if (OnClickClose != null)
        {
            this.OnClickClose();
        }
        CloseUI();
    }

    //循环请求排队信息
    protected IEnumerator StartAskQueue()
    {
        // Sends a single request after queueIndex seconds.
        yield return new WaitForSeconds(queueIndex);
        GameCenter.loginMng.C2S_AskQueueIndex();
    }

}
