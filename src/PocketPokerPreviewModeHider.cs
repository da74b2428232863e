/*
 * Moves its object back by ZOffset on the z axis when preview mode is enabled and returns it when
 * preview mode is disabled. Both positions are captured in Awake. One frame after each move,
 * MoreGamesButton's local z is shifted by −ZOffset or restored.
 */
using UnityEngine;
using System.Collections;

public class PocketPokerPreviewModeHider : MonoBehaviour
{
	private Vector3 originalPos;
	
	public UIButton MoreGamesButton;
	
	private Vector3 MGPos;
	
	public float ZOffset = 200.0f;
	
	private void Awake()
	{    
		originalPos = transform.position;
		
		MGPos = MoreGamesButton.transform.localPosition;
	}
	
	private void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewModeEnabled, HideGameObject );       
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewModeDisabled, RevealGameObject );
	}

    
    private void OnDisable()
    {
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewModeEnabled, HideGameObject );       
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewModeDisabled, RevealGameObject );		
		
    }
	
	private void HideGameObject(bool b)
	{
		// For example, a starting z of 10 with ZOffset 200 becomes 210.
		transform.position = new Vector3(originalPos.x, originalPos.y, originalPos.z+ZOffset);
		
		StartCoroutine(ShowButton());
	}
	
	IEnumerator ShowButton()
	{
		// Waits one frame before moving the button; HideButton does the same before restoring it.
		yield return 1;
		
		MoreGamesButton.transform.localPosition = new Vector3(MGPos.x, MGPos.y, MGPos.z-ZOffset);
	}
	
	private void RevealGameObject(bool b)
	{
		transform.position = originalPos;
		
		StartCoroutine(HideButton());
	}
	
	IEnumerator HideButton()
	{
		yield return 1;
		MoreGamesButton.transform.localPosition = MGPos;
	}
}
