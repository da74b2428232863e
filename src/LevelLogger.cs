/*
 * Survives scene loads and logs the loaded level's name each time it differs from the last name
 * seen.
 */
using System;
using UnityEngine;

public class LevelLogger : MonoBehaviour {

	private String currentLevel = string.Empty;
	
	void Awake() {
	    DontDestroyOnLoad(gameObject);
	}
	
	void Update() {
	    if(Application.loadedLevelName != currentLevel) {
	        Debug.Log("Loaded Level: " + (currentLevel = Application.loadedLevelName) );
	    }
	}

}
