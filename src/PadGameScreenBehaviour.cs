/*
 * Moves its object down 90 units when ads show and up 90 when they hide, in response to both
 * AdsShown and HideAds. Each message shifts from the current position, so repeated identical
 * messages add up.
 */
using UnityEngine;

public class PadGameScreenBehaviour : MonoBehaviour
{

	void OnEnable()
	{
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.HideAds, HideAds);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.AdsShown, AdsShown);	
	}
	
	void OnDisable()
	{
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.HideAds, HideAds);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.AdsShown, AdsShown);	
		
	}
	
	void AdsShown(bool b)
	{
		// AdsShown true becomes HideAds(false), which moves the object down.
		HideAds(!b);
	}
	
	void HideAds(bool bHide)
	{
		Vector3 pos = transform.position;
        
		if(!bHide)
			pos.y -= 90;
		else
			pos.y += 90;

		transform.position = pos;
	}
}
