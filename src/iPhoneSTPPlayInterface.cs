/*
 * Play-screen controls that track camera zoom and gate the pick and deal buttons. When the zoom
 * messages report a zoomed view, a pick tap sends a fake tap-to-return click, sets bWasZoomedIn
 * and opens the pick screen half a second later. The pick-screen-closed message then answers with
 * one fake gold-banner click. Deal replaces the base behavior with its own checks, and the
 * more-games button is wired a second after setup.
 */
using UnityEngine;
using System.Collections;
using P31;

public class iPhoneSTPPlayInterface : STPPlayInterfaceBehaviour
{

		private bool bZoomedIn = false;
		/// <summary>
		/// Set only when the pick screen was opened from a zoomed view; PickScreenClosed clears it
		/// after sending its single FakeGoldBannerClick.
		/// </summary>
		private bool  bWasZoomedIn = false;


		protected override void SetupButtons()
		{
				base.SetupButtons();
		
				//Moregames button is setup in a coroutine and callback so if they hit the button
				//While playing it doesnt break
				if(MoreGamesButton != null) MoreGamesButton.scriptWithMethodToInvoke = null;
				StartCoroutine("EnableMoreGame");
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
		
		protected override void MoreGames()
		{
				LoginSystem.PostStats();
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

		protected override void PickButtonClicked ()
		{
				Debug.Log("Pick Button Clicked");
			
				if(bInitialized)
				{
				
						if(bZoomedIn)
						{
								Debug.Log("Zoomed In");
								bWasZoomedIn = true;
								Messenger<bool>.Broadcast( MessengerMessageType.FakeTapToReturnClick, true );

								// The 0.5 second wait follows the fake tap-to-return broadcast;
								// unzoomed taps pass 0, which still waits for a later frame before
								// opening.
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

		/// <summary>
		/// Wires MoreGames one second after SetupButtons cleared its callback, so taps during that
		/// second call nothing.
		/// </summary>
		IEnumerator EnableMoreGame()
		{
			yield return new WaitForSeconds(1);
			if(MoreGamesButton != null)
			{
					MoreGamesButton.scriptWithMethodToInvoke = this;
					MoreGamesButton.methodToInvoke = "MoreGames";
					MoreGamesButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
			}	
			
		}

		/// <summary>
		/// Does not call base.Deal. Deals only when initialized, in WaitingForDeal, and with cash
		/// at least equal to the total bet: cash 40 against a total bet of 50 does nothing. A deal
		/// closes the credit and paytable panels, disables the deal button, broadcasts
		/// PocketPokerDeal and sets the state to Dealing.
		/// </summary>
		override protected void Deal()
		{
		

				if( bInitialized)
				{
			
						if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
						{
								Debug.Log("Total Bet is "+ GameStateManagerBehaviour.GetTotalBet());
								if(GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetTotalBet())
								{
									Messenger<bool>.Broadcast(MessengerMessageType.CloseCreditsAndPaytables, true);
									DealButton.controlIsEnabled = false;
									PublicMessenger<float>.Broadcast(PublicMessengerMessageType.PocketPokerDeal, 0);
									GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.Dealing);
								}
						}
						else
						{
							Debug.Log("GameMode is :"+ GameStateManagerBehaviour.GetState());
						}
								
						
				}

		}

}
