/*
 * Hides pocket poker ads while the pick screen is open and shows them again when it closes,
 * broadcasting after the base open or close.
 */
using UnityEngine;

public class iPhone3510PickScreenBehaviour : PickScreenInterfaceBehaviour
{
	protected override void Open(float f)
	{   
		base.Open(f);
		PublicMessenger<int>.Broadcast (PublicMessengerMessageType.PocketPokerHideAds, 0);
	}
	
	protected override void Close(float f)
	{
		base.Close(f);
		PublicMessenger<int>.Broadcast (PublicMessengerMessageType.PocketPokerShowAds, 0);
	}
}
