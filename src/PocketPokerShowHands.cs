/*
 * Records the object's position in Awake and returns the object there each time the show-hands
 * message arrives, for example from the preview unlock tab; the float argument is ignored.
 */
using UnityEngine;

public class PocketPokerShowHands : MonoBehaviour
{
	private Vector3 originalPos;
	
	private void Awake()
	{
		originalPos = transform.position;
		
		Debug.Log("Awake");
	}
	
	
	private void OnEnable()
	{
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.PocketPokerShowHands, ShowHand);
	}
	
	private void OnDisable()
	{
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.PocketPokerShowHands, ShowHand);
	}
	
	private void ShowHand(float f)
	{
		transform.position = originalPos;
		
		Debug.Log("Show Hands");
	}
}
