using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 加载场景: LoadScene shows the loading scene, whose LoadingScript then loads the scene asked for.
/// </summary>
public class LoadingScript : MonoBehaviour
{
    static string nextScene;

    public static void LoadScene(string scene, string loadingScene)
    {
        nextScene = scene;
        SceneManager.LoadScene(loadingScene);
    }

    void Start()
    {
        SceneManager.LoadScene(nextScene);
    }
}
