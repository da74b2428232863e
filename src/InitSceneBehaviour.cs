/*
 * At startup, clears the saved last-played game and keeps the screen awake.
 */
using UnityEngine;

public class InitSceneBehaviour : MonoBehaviour
{
    private void Start()
	{
        PlayerPrefs.DeleteKey("LastGamePlayed");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
