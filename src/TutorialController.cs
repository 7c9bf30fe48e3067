/// <summary>
/// Shared flag; while it is set, the bonus screen also ignores Escape.
/// </summary>
public class TutorialController : KJSingleton<TutorialController>
{
    public bool TutorialInProgress;
}
