// A plain stand-in for the Android plugin's Google Play sign-in and achievements, which no registry
// serves: it reaches no Google server. Connect signs in at once, or fails with SignInFailureCode when
// a host or test has set it above 0; the manager keeps what reaches it and prints it.
using System;
using System.Collections.Generic;

namespace SA.Common.Pattern
{
    public class Singleton<T> where T : class, new()
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null) instance = new T();
                return instance;
            }
        }
    }
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnectionResult
{
    public int code;

    public bool IsSuccess
    {
        get { return code == 0; }
    }
}

public class GooglePlayConnection : SA.Common.Pattern.Singleton<GooglePlayConnection>
{
    public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
    public static GPConnectionState State;
    public static int SignInFailureCode;

    public void Connect()
    {
        GooglePlayConnectionResult result = new GooglePlayConnectionResult { code = SignInFailureCode };
        if (result.IsSuccess) State = GPConnectionState.STATE_CONNECTED;
        ActionConnectionResultReceived?.Invoke(result);
    }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    public HashSet<string> unlocked = new HashSet<string>();
    public Dictionary<string, int> steps = new Dictionary<string, int>();

    public void UnlockAchievementById(string id)
    {
        unlocked.Add(id);
    }

    public void IncrementAchievementById(string id, int numSteps)
    {
        int sum;
        steps.TryGetValue(id, out sum);
        steps[id] = sum + numSteps;
    }

    public void ShowAchievementsUI()
    {
        Console.WriteLine("Google Play achievements: unlocked [" + string.Join(", ", unlocked) + "]");
        foreach (KeyValuePair<string, int> step in steps) Console.WriteLine("  " + step.Key + ": " + step.Value + " steps");
    }
}
