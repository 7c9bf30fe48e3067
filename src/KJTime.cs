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
    private List<Action> actions = new List<Action>();
    private List<float> timeLeft = new List<float>();

    public static void Add(Action action, float seconds)
    {
        if (!_Runner)
        {
            var runner = new GameObject("KJTime");
            DontDestroyOnLoad(runner);
            _Runner = runner.AddComponent<KJTime>();
        }
        _Runner.actions.Add(action);
        _Runner.timeLeft.Add(seconds);
    }

    void Update()
    {
        for (int i = actions.Count - 1; i >= 0; i--)
        {
            timeLeft[i] -= Time.deltaTime;
            if (timeLeft[i] <= 0)
            {
                Action action = actions[i];
                actions.RemoveAt(i);
                timeLeft.RemoveAt(i);
                action();
            }
        }
    }
}
