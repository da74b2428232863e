/*
 * Runs the spin screen's credit and paytable pop-up panels as a three-state toggle held in Mode.
 * Purchased copies show the plain credit, paytable and see-pays buttons at the recorded default
 * positions. Unpurchased copies show the ad variants over a background and shift the panels down.
 * Button callbacks are cleared during setup and wired two frames later. Paytables and Credits act
 * only while waiting for a deal: they open a panel, switch panels or close the open one, and show
 * the invisible button, whose tap closes everything. Messages enable or disable these controls and
 * can force the paytable open.
 */
using System.Collections;
using UnityEngine;

		public class iPhoneSpinPaytable : StandardCreditsAndPaytablesInterfaceBehaviour
		{
				public  UIButton 	creditButton;
				public 	UIButton 	paytableButton;
				public	UIButton	paytableAdButton;
				public	UIButton	creditAdButton;
				public	PackedSprite background;
				public	UIButton     SeePaysButton;
				public	UIButton     invisibleButton;
		
				/// <summary>
				/// Closed means no panel is up; PayTable and Credits each mean that panel's buttons
				/// are showing and the invisible button is active.
				/// </summary>
				private enum ModeType
				{
						Closed,
						PayTable,
						Credits,
				}
		  		private ModeType Mode = ModeType.Closed;
				public Iphone3510Listener Listener;
		
				/// <summary>
				/// Positions captured in OnAwake, before OnStart or ShowPayPanelSoon move anything;
				/// RestoreDefaultPositions writes them back. paytableDefaultPos has one slot per
				/// PayTableButtons entry.
				/// </summary>
				private Vector3 backgroundDefaultPos;
				private Vector3[] paytableDefaultPos;
		
				protected override void OnStart ()
				{
						base.OnStart();
						HidePaytableButtons();
						HideCreditsButtons();
						background.Hide(true);
						
						if(Listener.isPurchased())
						{
								paytableAdButton.Hide(true);
								creditAdButton.Hide(true);
								SeePaysButton.Hide(false);
			
								// The purchased layout starts from the awake-time positions and
								// then moves the see-pays button 610 units to the left along x.
								RestoreDefaultPositions();
								Vector3 pos = SeePaysButton.transform.position;
								pos.x -= 610;
								SeePaysButton.transform.position = pos;
						}
						else
						{
								paytableButton.Hide(true);
								creditButton.Hide(true);	
								SeePaysButton.Hide(true);	
								
								// The ad layout lowers every credit button, every paytable button
								// and the see-pays button by 58 units, and the invisible button by
								// 60.
								ShiftDown(true);
								Vector3 pos = invisibleButton.transform.position;
								pos.y -= 60;
								invisibleButton.transform.position = pos;
						}
			
				}
		
				protected override void OnAwake ()
			{
						base.OnAwake();
						backgroundDefaultPos = background.transform.position;
						paytableDefaultPos = new Vector3[PayTableButtons.Length];
						for (int i = 0; i < paytableDefaultPos.Length; i++) 
						{
								paytableDefaultPos[i] = PayTableButtons[i].transform.position;
						}
			}
		
				private void RestoreDefaultPositions ()
			{
						background.transform.position = backgroundDefaultPos;
						for (int i = 0; i < paytableDefaultPos.Length; i++) 
						{
								PayTableButtons[i].transform.position = paytableDefaultPos[i];
						}
			}
			
				protected override void  	SetButtonCallbacks()
				{
						base.SetButtonCallbacks();
						//the pay and credit buttons are set up in coroutines so they don't mess up transitions
						if(creditButton!=null) creditButton.scriptWithMethodToInvoke = null;
						if(paytableButton!=null) paytableButton.scriptWithMethodToInvoke = null;
						if(creditAdButton!=null) creditAdButton.scriptWithMethodToInvoke = null;
						if(paytableAdButton!=null) paytableAdButton.scriptWithMethodToInvoke = null;
						if(CloseButton!=null) CloseButton.scriptWithMethodToInvoke = null;
						if(OptionsButton!=null) OptionsButton.scriptWithMethodToInvoke = null;
						if(invisibleButton!=null) { invisibleButton.Hide(true); invisibleButton.scriptWithMethodToInvoke = null; }
					
						// The callbacks were just cleared, so taps during the next two frames call
						// nothing; DelaySetupButtons wires every one back.
						StartCoroutine("DelaySetupButtons");	
				}

				IEnumerator DelaySetupButtons()
				{
						// Each yield return 1 waits one frame, so the buttons come alive on the
						// second frame after setup.
						yield return 1;
						yield return 1;
						if(creditButton!=null)
						{
								creditButton.scriptWithMethodToInvoke = this;
								// creditButton and creditAdButton both go to Credits, and both
								// paytable buttons go to Paytables, so the purchased and ad
								// layouts share one handler each.
								creditButton.methodToInvoke = "Credits";
								creditButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
						}
		
						if(paytableButton!=null)
						{
								paytableButton.scriptWithMethodToInvoke = this;
								paytableButton.methodToInvoke = "Paytables";
								paytableButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
						}
						if(creditAdButton!=null)
						{
								creditAdButton.scriptWithMethodToInvoke = this;
								creditAdButton.methodToInvoke = "Credits";
								creditAdButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
						}
		
						if(paytableAdButton!=null)
						{
								paytableAdButton.scriptWithMethodToInvoke = this;
								paytableAdButton.methodToInvoke = "Paytables";
								paytableAdButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
						}
						if(CloseButton!=null)
						{
								CloseButton.scriptWithMethodToInvoke = this;
								CloseButton.methodToInvoke = "Close";
								CloseButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
						}
						if(OptionsButton!=null)
						{
								OptionsButton.scriptWithMethodToInvoke = this;
								OptionsButton.methodToInvoke = "Options";
								OptionsButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
						}
						if(invisibleButton!=null)
						{
								invisibleButton.scriptWithMethodToInvoke = this;
								// InvisibleButton closes both panels; the button is shown only
								// while a panel is open.
								invisibleButton.methodToInvoke = "InvisibleButton";
								invisibleButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
						}
				}
				
				private void Paytables()
				{
					// Ignored unless the game is waiting for a deal, so the panels cannot open
					// during a hand.
					if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
					{
						return;
					}
					
					// A second tap on the paytable button closes the panel and returns Mode to
					// Closed.
					if(Mode == ModeType.PayTable)
					{
						HidePaytableButtons();
						invisibleButton.Hide(true);			
						Mode = ModeType.Closed;	
						return;
					}
					
					// When switching from credits, the credit panel is hidden before the paytable
					// panel opens, so the two do not overlap.
					if(Mode == ModeType.Credits)
					{
						HideCreditsButtons();
					}
					
					if(!Listener.isPurchased() )
					{
							background.Hide(false);
							// The see-pays button shows with the open paytable on the ad layout (the
							// test named a game type, AceGlory, that no paytable of this game has).
							SeePaysButton.Hide(false);
					}
					else
					{
							SeePaysButton.Hide(true);							
					}
					// Both layouts hide the plain credit and paytable buttons while a panel is
					// open; InvisibleButton shows them again for purchased copies.
					creditButton.Hide(true);
					paytableButton.Hide(true);			
					Mode = ModeType.PayTable;
					ShowPaytableButtons();		
					AudioManagerBehaviour.PlayButtonClick();		
					// Shown last, so a tap on it closes the panel that was just opened.
					invisibleButton.Hide(false);
				}
				
				private void Credits()
				{
					Debug.Log("Credits");
					
					if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
					{
						return;
					}
			
					// Mirrors Paytables: a repeat tap closes the panel, an open paytable panel is
					// replaced, and the see-pays button is hidden in both layouts while credits
					// show.
					if(Mode == ModeType.Credits)
					{
						HideCreditsButtons();
						invisibleButton.Hide(true);
						Mode = ModeType.Closed;	
						return;
					}
					
					if(Mode == ModeType.PayTable)
					{
						HidePaytableButtons();
					}
					
					if(!Listener.isPurchased() )
					{
							background.Hide(false);
					}
					SeePaysButton.Hide(true);
					creditButton.Hide(true);
					paytableButton.Hide(true);
					
					Mode = ModeType.Credits;
					ShowCreditsButtons();
					AudioManagerBehaviour.PlayButtonClick();
					invisibleButton.Hide(false);
				}
		
		
			
				/// <summary>
				/// Full reset to Closed, also run by OpenInGameMenu, that hides both panels, the
				/// background and the invisible button. Purchased copies get the see-pays, credit
				/// and paytable buttons back; unpurchased copies keep see-pays hidden.
				/// </summary>
				private void InvisibleButton()
				{
					Mode = ModeType.Closed;	
					invisibleButton.Hide(true);
					HideCreditsButtons();
					HidePaytableButtons();
					background.Hide(true);
					if(!Listener.isPurchased() )
					{
							SeePaysButton.Hide(true);
					}
					else
					{
							SeePaysButton.Hide(false);
							creditButton.Hide(false);
							paytableButton.Hide(false);
					}
				}
			
		
				/// <summary>
				/// Each credit button is activated before being unhidden and enabled, while the
				/// reset button is only unhidden and enabled. Null entries are skipped.
				/// </summary>
				private void ShowCreditsButtons()
				{
						if(Credits100Button != null)
						{
								Credits100Button.gameObject.SetActiveRecursively(true);
								Credits100Button.Hide(false);
								Credits100Button.controlIsEnabled = true;
						}
		
						if(Credits1000Button != null)
						{
								Credits1000Button.gameObject.SetActiveRecursively(true);
								Credits1000Button.Hide(false);
								Credits1000Button.controlIsEnabled = true;
						}
		
						if(Credits5000Button != null)
						{
								Credits5000Button.gameObject.SetActiveRecursively(true);
								Credits5000Button.Hide(false);
								Credits5000Button.controlIsEnabled = true;
						}
		
						if(Credits10000Button != null)
						{
								Credits10000Button.gameObject.SetActiveRecursively(true);
								Credits10000Button.Hide(false);
								Credits10000Button.controlIsEnabled = true;
						}
		
						if(CreditsResetButton != null)
						{
								CreditsResetButton.Hide(false);
								CreditsResetButton.controlIsEnabled = true;
						}
					}
				
					/// <summary>
					/// Reverse of ShowCreditsButtons: each credit button is deactivated, hidden and
					/// disabled, while the reset button is only hidden and disabled.
					/// </summary>
					private void HideCreditsButtons()
					{
							if(Credits100Button != null)
							{
									Credits100Button.gameObject.SetActiveRecursively(false);
									Credits100Button.Hide(true);
									Credits100Button.controlIsEnabled = false;
							}
			
							if(Credits1000Button != null)
							{
									Credits1000Button.gameObject.SetActiveRecursively(false);
									Credits1000Button.Hide(true);
									Credits1000Button.controlIsEnabled = false;
							}
							
							if(Credits5000Button != null)
							{
									Credits5000Button.gameObject.SetActiveRecursively(false);
									Credits5000Button.Hide(true);
									Credits5000Button.controlIsEnabled = false;
							}
			
							if(Credits10000Button != null)
							{
									Credits10000Button.gameObject.SetActiveRecursively(false);
									Credits10000Button.Hide(true);
									Credits10000Button.controlIsEnabled = false;
							}
							
							if(CreditsResetButton != null)
							{
									CreditsResetButton.Hide(true);
									CreditsResetButton.controlIsEnabled = false;
							}
					}
					
					
				
	/// <summary>
	/// Lowers each credit button, each paytable button and the see-pays button by 58 units, so y
	/// 300 becomes 242. OnStart calls it once for unpurchased copies, and nothing in this class
	/// moves them back.
	/// </summary>
	private void ShiftDown( bool b)
	{
			Vector3 pos = CreditsResetButton.transform.position;
			pos.y -= 58;
			CreditsResetButton.transform.position = pos;
	
			pos = Credits100Button.transform.position;
			pos.y -= 58;
			Credits100Button.transform.position = pos;
	
			pos = Credits1000Button.transform.position;
			pos.y -= 58;
			Credits1000Button.transform.position = pos;
	
			pos = Credits5000Button.transform.position;
			pos.y -= 58;
			Credits5000Button.transform.position = pos;

			pos = Credits10000Button.transform.position;
			pos.y -= 58;
			Credits10000Button.transform.position = pos;
			
			for (int i = 0; i < PayTableButtons.Length; i++) 
			{
					pos = PayTableButtons[i].transform.position;
					pos.y -= 58;
					PayTableButtons[i].transform.position = pos;
			}
			
			pos = SeePaysButton.transform.position;
			pos.y -= 58;
			SeePaysButton.transform.position = pos;
	
	}
			
			/// <summary>
			/// Each listener added here has a matching removal in OnDisable.
			/// </summary>
			private void OnEnable()
			{
					Messenger<float>.AddListener(MessengerMessageType.EnableMoreGamesButtons, 	new Callback<float>( EnableMoreGamesButtons )  );
					Messenger<float>.AddListener(MessengerMessageType.DisableMoreGamesButtons, 	new Callback<float>( DisableMoreGamesButtons )  );
					Messenger<float>.AddListener(MessengerMessageType.OpenInGameMenu, 	new Callback<float>( OpenInGameMenu )  );
					
					// PreviewCanvasOn goes to DisableFeatures, which forces the paytable open.
					// EnableCreditPay and DisableCreditPay are the messages that
					// iPhoneSTP3510SeePays broadcasts on close and on open.
					PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PreviewCanvasOn,	 new PublicCallback<bool>( DisableFeatures ) );				
					PublicMessenger<float>.AddListener(PublicMessengerMessageType.EnableCreditPay,	 new PublicCallback<float>( EnableCreditPay ) );				
					PublicMessenger<float>.AddListener(PublicMessengerMessageType.DisableCreditPay,	 new PublicCallback<float>( DisableCreditPay ) );				
			}
		
			private void OnDisable()
			{
					Messenger<float>.RemoveListener(MessengerMessageType.EnableMoreGamesButtons, 		new Callback<float>( EnableMoreGamesButtons )  );
					Messenger<float>.RemoveListener(MessengerMessageType.DisableMoreGamesButtons, 	new Callback<float>( DisableMoreGamesButtons )  );
					Messenger<float>.RemoveListener(MessengerMessageType.OpenInGameMenu, 	new Callback<float>( OpenInGameMenu )  );
					
					PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PreviewCanvasOn,	 new PublicCallback<bool>( DisableFeatures ) );				
					PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.EnableCreditPay,	 new PublicCallback<float>( EnableCreditPay ) );				
					PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.DisableCreditPay,	 new PublicCallback<float>( DisableCreditPay ) );				
			}
			
			/// <summary>
			/// Enables all four toggle buttons and every paytable button entry; DisableCreditPay
			/// turns the same set off.
			/// </summary>
			private void EnableCreditPay(float f)
			{
									creditButton.controlIsEnabled = true;
									creditAdButton.controlIsEnabled = true;
									paytableButton.controlIsEnabled = true;
									paytableAdButton.controlIsEnabled = true;
				
									for (int i = 0; i < PayTableButtons.Length; i++) 
									{
											PayTableButtons[i].controlIsEnabled = true;
									}			
			}
			
			private void DisableCreditPay(float f)
			{
							creditButton.controlIsEnabled = false;
							creditAdButton.controlIsEnabled = false;
							paytableButton.controlIsEnabled = false;	
							paytableAdButton.controlIsEnabled = false;
			
							for (int i = 0; i < PayTableButtons.Length; i++) 
							{
									PayTableButtons[i].controlIsEnabled = false;
							}
			
			}

		private void DisableFeatures(bool b)
		{
				StartCoroutine(ShowPayPanelSoon());
			

		}
		
		/// <summary>
		/// After two frames, lowers the background's z by 210 and each paytable button's z by 215,
		/// so z values of 0 and -2 become -210 and -217. Each broadcast shifts them again.
		/// Paytables then runs, which opens the panel only in WaitingForDeal and closes it if it is
		/// already open.
		/// </summary>
		IEnumerator ShowPayPanelSoon()
		{
				yield return 1;
				yield return 1;
				
				
							Vector3 	newPos =background.transform.position;
							newPos.z -= 210;
							background.transform.position = newPos;
							
			
								// The bound comes from paytableDefaultPos, which OnAwake sized to
								// PayTableButtons.
								for (int i = 0; i < paytableDefaultPos.Length; i++) 
								{
									newPos =PayTableButtons[i].transform.position;
									newPos.z -= 215;
									PayTableButtons[i].transform.position = newPos;
								}
				
				Paytables();		
		}
		
		private void OpenInGameMenu(float f)
		{
				InvisibleButton();
		}
		
		/// <summary>
		/// Only the plain credit and paytable buttons are affected; the ad variants and the
		/// paytable entries are left alone.
		/// </summary>
		private void EnableMoreGamesButtons(float f)
		{
				if(paytableButton != null) paytableButton.controlIsEnabled = true;
				if(creditButton != null) creditButton.controlIsEnabled = true;
		}
		
		private void DisableMoreGamesButtons(float f)
		{
				if(paytableButton != null) paytableButton.controlIsEnabled = false;
				if(creditButton != null) creditButton.controlIsEnabled = false;	
		}
}
