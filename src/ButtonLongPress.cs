/*
 * Repeats a callback while a button is held: OnLongPressBtn fires it once and starts a
 * self-restarting timer loop, which runs until StopPress stops every coroutine and resets the
 * timers.
 */
using UnityEngine;
using System.Collections;
using System;

public class ButtonLongPress : MonoBehaviour
{
    public System.Action OnPressEvent;
    protected bool isPressed = false;
    public float delayTime = 0.5f;//间隔时间

    protected float nowTime;//按钮按下的瞬间时间
    protected float onPressTime;//记录
    public float howLongDoOnce = 0.5f;
    protected float doOnceTime; //设一个临时值  控制一直按的执行频率

    void Awake()
    { 
    }

    public void OnLongPressBtn()
    {
        if (OnPressEvent != null)
            OnPressEvent();

        nowTime = Time.time;
        onPressTime = Time.time;
        doOnceTime = howLongDoOnce;
        StartCoroutine(LongPressDo());
    }

    public void StopPress()
    {
        StopAllCoroutines();
        nowTime = 0.0f;
        onPressTime = 0.0f;
        doOnceTime = howLongDoOnce;
    }

    /// <summary>
    /// Elapsed time is read before the wait, so with the default values repeats fire at 1.5 s, 2.0
    /// s, 2.5 s and 3.0 s, then every 0.25 s once a pass starts past two seconds.
    /// </summary>
    IEnumerator LongPressDo()
    {
        nowTime = Time.time;

        yield return new WaitForSeconds(doOnceTime);
        if (nowTime - onPressTime > delayTime)
        {
            if (nowTime - onPressTime > 2f)
            {
                doOnceTime = (howLongDoOnce / 2); 
            }
            if (OnPressEvent != null)
                OnPressEvent();
        }
        StartCoroutine(LongPressDo());
    }
}
