using System.Collections.Generic;

public class AchievementManager : KJSingleton<AchievementManager>
{
    public SonnyAchievementController sonnyAchievementController = new SonnyAchievementController();
}

public class SonnyAchievementController
{
    public AchievementPool Pool = new AchievementPool();
}

/// <summary>
/// Keyed as in SonnyGameCenter.InitDict, such as "PatientZero" or "RD".
/// </summary>
public class AchievementPool
{
    public Dictionary<string, Achievement> achievement = new Dictionary<string, Achievement>();
}

public class Achievement
{
    public bool isCompleted;
}
