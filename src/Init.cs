/*
 * Keeps the screen awake and the app running in the background, then loads the Intro scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Init : MonoBehaviour {

	void Awake() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.runInBackground = true;
	}

	void Start() {
		SceneManager.LoadScene("Intro");
	}
}
