using UnityEngine;
using UnityEngine.SceneManagement;

public class Reset : MonoBehaviour
{
    private Scene currentScene;
    // Start is called before the first frame update
    void Start()
    {
        // The scene is captured once at Start; R reloads that scene.
        currentScene = SceneManager.GetActiveScene();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            ResetLevel();
        }
    }

    void ResetLevel()
    {
        // Time scale persists across scene loads, so it is reset here or a restart while paused
        // would stay frozen.
        Time.timeScale = 1;

        SceneManager.LoadScene(currentScene.name);
    }
}
