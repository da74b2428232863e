/*
 * Spin play-screen controls that track camera zoom for the pick button and announce deals. Zoom
 * messages set bZoomedIn. A pick tap while zoomed broadcasts a fake tap-to-return click, records
 * that in bWasZoomedIn and opens the pick screen half a second later; the later pick-screen-closed
 * message answers with one fake gold-banner click. Deal and MoreGames run the base behavior with
 * extra broadcasts around it.
 */
using UnityEngine;
using System.Collections;

public class iPhoneSpinPlayInterface : SpinPlayScreenInterface
{
		private bool bZoomedIn = false;
		private bool  bWasZoomedIn = false;


		protected override void MoreGames()
		{
			LoginSystem.PostStats();
			// Stats are posted and the options panel is closed before the base more-games action
			// runs.
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerCloseOptions, 0.0f);
			base.MoreGames();
		}
		
		
		private void CameraZoomIn(bool b)
		{
				bZoomedIn = true;
		}
		
		private void CameraZoomOut(bool b)
		{
				bZoomedIn = false;
		}
		
		protected override void OnEnable()
		{
				base.OnEnable();
				
				Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomIn, 	new Callback<bool>( CameraZoomIn )  );
				Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomOut, 	new Callback<bool>( CameraZoomOut )  );		
				Messenger<bool>.AddListener(MessengerMessageType.PickScreenClosed, 	new Callback<bool>( PickScreenClosed )  );		
				
		}
		
		protected override void OnDisable()
		{
				Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomIn,  new Callback<bool>( CameraZoomIn )  );
				Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomOut,  new Callback<bool>( CameraZoomOut )  );		
				Messenger<bool>.RemoveListener(MessengerMessageType.PickScreenClosed,  new Callback<bool>( PickScreenClosed )  );		
				base.OnDisable();
		}
		
		private void PickScreenClosed(bool b)
		{
			if(bWasZoomedIn)
			{
					Messenger<bool>.Broadcast( MessengerMessageType.FakeGoldBannerClick, true );
					bWasZoomedIn = false;
			}
		}

		protected override void PickButtonClicked ()
		{
				Debug.Log("Pick Button Clicked");
			
				if(bInitialized)
				{
				
						if(bZoomedIn)
						{
								Debug.Log("Zoomed In");
								bWasZoomedIn = true;
								// The broadcast goes first and the pick screen opens 0.5 seconds
								// later; unzoomed taps use a zero delay.
								Messenger<bool>.Broadcast( MessengerMessageType.FakeTapToReturnClick, true );

								StartCoroutine(Pick(0.5f));
						}
						else
						{
								
						     Debug.Log("Not Zoomed In");
						     StartCoroutine(Pick(0f));
						}
						
				
				}
		}
		
		IEnumerator Pick(float Delay)
		{
				yield return new WaitForSeconds(Delay);	
		
				AudioManagerBehaviour.PlayButtonClick();
				GameStateManagerBehaviour.Pause();
				Messenger<float>.Broadcast(MessengerMessageType.OpenPickScreen,     0.0f);

		
		}

		protected override void Deal()
		{
				base.Deal();
				
				// Because the check runs after base.Deal, PocketPokerDeal goes out only when the
				// base has actually moved the game into Dealing.
				if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.Dealing)
				{
						PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerDeal, 0f);
				}
		}
}
