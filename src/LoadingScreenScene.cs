/*
 * Waits one second after the loading scene starts, then asks the persisting loading screen to load
 * its stored target scene.
 */
using UnityEngine;
using System.Collections;

public class LoadingScreenScene : MonoBehaviour
{

	[SerializeField] private Camera _loadingScreenCamera;

	void Awake()
	{
		StartCoroutine(Load());
	}

	IEnumerator Load()
	{
		yield return new WaitForSeconds(1.0f);
		Messenger<bool>.Broadcast( MessengerMessageType.LoadLoadingScreenScene, true);
	}

}
