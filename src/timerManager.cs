/*
 * Runs one-shot timers: addTimer queues a callback with a fresh id starting at 1. Update counts
 * each timer down by the frame time and fires it once it reaches zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class timerManager : MonoBehaviour
{
    static timerManager instance;
    List<Timer> timers = new List<Timer>();
    int nextId;

    public static timerManager GetInstance()
    {
        if (instance == null)
        {
            instance = new GameObject("timerManager").AddComponent<timerManager>();
        }
        return instance;
    }

    public int addTimer(float seconds, Timer.TimerCallback callback)
    {
        Timer t = new Timer();
        t.id = ++nextId;
        t.time = seconds;
        t.callback = callback;
        timers.Add(t);
        return t.id;
    }

    void Update()
    {
        //复制一份，回调里可以再加计时器
        foreach (Timer t in timers.ToArray())
        {
            t.time -= Time.deltaTime;
            if (t.time <= 0)
            {
                // The timer is removed before the call, and the callback's object argument is
                // always null here.
                timers.Remove(t);
                t.callback(t.id, null);
            }
        }
    }
}
