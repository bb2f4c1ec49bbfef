using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes. With a loading scene, that scene is shown first and this component, placed in
/// it, loads the pending target when it starts.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    static string sTargetScene;

    public static void GotoScene(string sceneName, string loadingSceneName = null)
    {
        if (string.IsNullOrEmpty(loadingSceneName))
        {
            SceneManager.LoadScene(sceneName);
            return;
        }
        sTargetScene = sceneName;
        SceneManager.LoadScene(loadingSceneName);
    }

    void Start()
    {
        SceneManager.LoadScene(sTargetScene);
    }
}
