/*
 * Menu button handlers: one loads the base game level scene, and the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeMenuManager : MonoBehaviour
{
    public void StartLevel(float level)
	{
		SceneManager.LoadScene("BaseGameLevel");
	}

	public void Exit()
	{
		Debug.Log("Game quit");
		Application.Quit();
	}
}
