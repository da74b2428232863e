/*
 * Moves its object out of view while an overlay is open and puts it back when the overlay closes.
 * Hiding offsets the stored original position by ZOffset along z, and revealing restores that
 * stored position. Help opens on the Messenger bus, while the other overlays open through
 * PublicMessenger, and every close, help's included, comes through PublicMessenger. With
 * trackObject set, Update keeps the stored position in step with movement made by other code while
 * the object is shown.
 */
using UnityEngine;

/// <summary>
/// Hides the player points box, Paytable, Credits or Help to avoid obstructing the hands
/// </summary>
public class PocketPokerMenuHider : MonoBehaviour {
	/// <summary>
	/// Added to z on hide; for example, an original z of 10 with the default 200 places the hidden
	/// object at z 210.
	/// </summary>
	public float ZOffset = 200;
	/// <summary>
	/// Adds ShowHands as another reveal trigger. OnDisable removes that listener only when this is
	/// still true, so it must not change while the component is enabled.
	/// </summary>
	public bool showHands;
	public bool trackObject;	// Track this object for movement, when true LoginPanel can return it
	/// <summary>
	/// Base for both the hide offset and the reveal. It is captured in Awake, which runs before
	/// OnEnable registers any listener.
	/// </summary>
	private Vector3 originalPos;
	/// <summary>
	/// Stays true while the offset is applied, which stops Update from adopting the offset position
	/// as the new original.
	/// </summary>
	private bool isHidden;
	
	// Use this for initialization
	void Awake () 
	{
		originalPos = transform.position;
	}
	
	void OnEnable() {
		// Help opens on the Messenger bus but closes through
		// PublicMessengerMessageType.PocketPokerHelpClose, so both buses are needed for one
		// hide-reveal cycle.
		Messenger<float>.AddListener( MessengerMessageType.OpenHelpInterface, new Callback<float>(HideGameObject) );
		// public interfaces
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerPaytableOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerCreditsOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerPaytableClose, new PublicCallback<float>(RevealGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerCreditsClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerWhyBuyOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerWhyBuyClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerPlayerPointsOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerPlayerPointsClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerAboutVPOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerAboutVPClose, new PublicCallback<float>(RevealGameObject) );
		
		// Help interface
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerHelpClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerAboutGameOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerAboutGameClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerUnlockOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerUnlockClose, new PublicCallback<float>(RevealGameObject) );
		// Only reveals: there is no matching hide for ShowHands.
		if(showHands){
			PublicMessenger<float>.AddListener( PublicMessengerMessageType.PocketPokerShowHands, new PublicCallback<float>(RevealGameObject) );
		}
	}
	
	void OnDisable() {
		Messenger<float>.RemoveListener( MessengerMessageType.OpenHelpInterface, new Callback<float>(HideGameObject) );
		// public interfaces
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerPaytableOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerCreditsOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerPaytableClose, new PublicCallback<float>(RevealGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerCreditsClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerWhyBuyOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerWhyBuyClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerPlayerPointsOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerPlayerPointsClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerAboutVPOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerAboutVPClose, new PublicCallback<float>(RevealGameObject) );
		
		// Help interface
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerHelpClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerAboutGameOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerAboutGameClose, new PublicCallback<float>(RevealGameObject) );
		
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerUnlockOpen, new PublicCallback<float>(HideGameObject) );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerUnlockClose, new PublicCallback<float>(RevealGameObject) );
		if(showHands){
			PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.PocketPokerShowHands, new PublicCallback<float>(RevealGameObject) );
		}
	}
	
	/// <summary>
	/// The offset is computed from originalPos rather than the current position, so repeated open
	/// messages never push the object further than one ZOffset.
	/// </summary>
	void HideGameObject( float f)
	{
		transform.position = new Vector3(originalPos.x,originalPos.y,originalPos.z+ZOffset);
		isHidden = true;
	}
	
	void RevealGameObject( float f )
	{
		// Snaps back even if other code moved the object while it was hidden, and even when no
		// hide came before.
		transform.position = originalPos;
		isHidden = false;
	}
	
	void Update ()
	{
		// Without tracking, originalPos stays at the Awake position, so every reveal returns the
		// object there.
		if( trackObject == false )
			return;
		
		// While hidden, the current position includes the offset and must not replace originalPos.
		if( isHidden == true )
			return;
		
		// Follow the object while it is not hidden
		if( transform.position != originalPos )
			originalPos = transform.position;
		
	}
	
}
