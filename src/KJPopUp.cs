/// <summary>
/// Shared flag; while it is set, the bonus screen ignores Escape.
/// </summary>
public class KJPopUp : KJSingleton<KJPopUp>
{
    public bool IsShowing;
}
