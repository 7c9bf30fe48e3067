using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Runs an action once after some seconds of frames. The timers live on one object that survives
/// scene loads.
/// </summary>
public class KJTime : MonoBehaviour
{
    private static KJTime _Runner;

    private class Timer
    {
        public Action action;
        public float timeLeft;
    }

    private List<Timer> timers = new List<Timer>();

    public static void Add(Action action, float seconds)
    {
        if (!_Runner)
        {
            var runner = new GameObject("KJTime");
            DontDestroyOnLoad(runner);
            _Runner = runner.AddComponent<KJTime>();
        }
        _Runner.timers.Add(new Timer { action = action, timeLeft = seconds });
    }

    void Update()
    {
        for (int i = timers.Count - 1; i >= 0; i--)
        {
            Timer timer = timers[i];
            timer.timeLeft -= Time.deltaTime;
            if (timer.timeLeft <= 0)
            {
                timers.RemoveAt(i);
                timer.action();
            }
        }
    }
}
