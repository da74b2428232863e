/*
 * Keeps itself alive across scene loads and loads the configured first scene one frame after it
 * starts. After every scene load, including that first one, it broadcasts PreviewModeEnabled if
 * the SetDemoMode message last switched demo mode on.
 */
using System.Collections;
using UnityEngine;

public class DemoModeBehaviour : MonoBehaviour 
{
	public	PackedSprite	BlackOverlay;
	
	private bool bEnabled = false;

	public string	FirstScene = "iMother";

	private void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}

	// Use this for initialization
	void	Start()
	{
		StartCoroutine( LoadMotherApp() );
	}

	private	IEnumerator	LoadMotherApp()
	{
		// Yielding once pushes the scene load to a later frame, after Start has returned.
		yield return	1;
		
		Application.LoadLevel( FirstScene );
	}

	private void OnEnable()
	{
		Messenger< bool >.AddListener( MessengerMessageType.SetDemoMode, SetMode );
	}

	private void OnDisable()
	{
		Messenger< bool >.RemoveListener( MessengerMessageType.SetDemoMode, SetMode );
	}

	private	void	SetMode( bool b )
	{
		bEnabled = b;
	}

	private void BroadcastDemo()
	{
		StartCoroutine( DoBroadcast() );
	}
	
	private void OnLevelWasLoaded(int level)
	{
		BroadcastDemo();
	}

	private	IEnumerator	DoBroadcast()
	{
		// Waits one frame after the load before it checks the flag and broadcasts.
		yield return 1;

		if (bEnabled)
		{
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PreviewModeEnabled, true);
		}
	}
}
