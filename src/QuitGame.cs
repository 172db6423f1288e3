/*
 * Escape toggles the pause menu. While the menu is shown, time is frozen and the chat log is
 * hidden; ExitGame quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class QuitGame : MonoBehaviour
{
    public GameObject pauseMenu;
    public GameObject chatlog;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
		{
			Toggle();
		}
    }

    public void Toggle() 
    {
        pauseMenu.SetActive(!pauseMenu.activeSelf);

		if (pauseMenu.activeSelf)
		{
			Time.timeScale = 0;
			chatlog.SetActive(false);
		}
		else
		{
			Time.timeScale = 1;
		}
    }

    public void ExitGame()
	{
		Debug.Log("Game quit");
		Application.Quit();
	}
}
