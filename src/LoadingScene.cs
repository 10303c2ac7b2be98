using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading scene's script. Callers set SceneNumber before they load "LoadingScene"; once
/// loading has filled its bar and stored "load" = 1, this loads the scene that SceneNumber picks
/// from scenes. SceneNumber is not a build index, so the list is filled in the scene.
/// </summary>
public class LoadingScene : MonoBehaviour
{
    public static int SceneNumber;

    public string[] scenes;

    void Update()
    {
        if (PlayerPrefs.GetInt("load") == 1)
        {
            SceneManager.LoadScene(scenes[SceneNumber]);
        }
    }
}
