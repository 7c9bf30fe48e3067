/// <summary>
/// Shared player data; GlobalManager's bonus factors start at 1.0, and a bonus tap raises one of
/// them to 1.2.
/// </summary>
public class Profile : KJSingleton<Profile>
{
    public int zoneMaxId;
    public GlobalManager globalManager = new GlobalManager();
}

public class GlobalManager
{
    public float xpBonusFactor = 1.0f;
    public float goldBonusFactor = 1.0f;
    public bool showAdsReward;
}
