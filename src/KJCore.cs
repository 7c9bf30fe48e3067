using UnityEngine.SceneManagement;

public class KJCore : KJSingleton<KJCore>
{
    /// <summary>
    /// Loads the scene; no fade is drawn.
    /// </summary>
    public void FadeToScene(string scene)
    {
        SceneManager.LoadScene(scene);
    }
}
