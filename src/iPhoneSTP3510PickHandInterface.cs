/*
 * Adds a multiplier picker to the pick-hand screen that temporarily takes the place of the card
 * buttons. Tapping toggleMultiply runs OpenMultiply, which shows the multiply buttons, records
 * which hand and picked cards were hidden, and then hides them along with the clear and return
 * buttons. Choosing any multiplier, or closing the screen, hides the multiply buttons and puts the
 * recorded visibility back. Opening and closing the screen broadcast requests to hide and show
 * ads.
 */
using UnityEngine;
using P31;


public class iPhoneSTP3510PickHandInterface : STPPickHandScreen
{
		public UIButton toggleMultiply;
		
		
		/// <summary>
		/// True only while the multiply buttons are showing; CardButtonClicked ignores card taps
		/// during that time.
		/// </summary>
		private bool multiplySelect = false;
	
		/// <summary>
		/// Saved Hide states per card, filled by SaveCardButtons and read by RestoreCardButtons,
		/// where true means the card was already hidden. Both are sized to HandCards.Length, and
		/// PickButtonState is used for the first iCardIndex picked cards.
		/// </summary>
		bool[] HandButtonState;
		bool[] PickButtonState;
	
		protected override void Start()
		{
				HandButtonState = new bool[HandCards.Length];
				PickButtonState = new bool[HandCards.Length];
				
				base.Start();	
				
				toggleMultiply.scriptWithMethodToInvoke = this;
				toggleMultiply.methodToInvoke = "OpenMultiply";
				toggleMultiply.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;
		}
		
		protected override void Open(float f)
		{
				base.Open(f);		

				PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerHideAds, 0);

				HideMultiplyButtons();
		}
		
		protected override void Close(float f)
		{
				base.Close(f);
				
				HideMultiplyButtons();	
				RestoreCardButtons();
				
				// Must follow RestoreCardButtons, which reactivates toggleMultiply; this order
				// leaves the toggle inactive once the screen has closed.
				toggleMultiply.gameObject.SetActiveRecursively(false);
				PublicMessenger<int>.Broadcast(PublicMessengerMessageType.PocketPokerShowAds, 0);
		}
		
		protected override void Multiply1()
		{
				base.Multiply1();
				
				HideMultiplyButtons();		
				RestoreCardButtons();
		}
		
		protected override void Multiply2()
		{
				base.Multiply2();
	
				HideMultiplyButtons();		
				RestoreCardButtons();			
		}
		
		protected override void Multiply3()
		{
				base.Multiply3();		
			
				HideMultiplyButtons();		
				RestoreCardButtons();
		}
		
		protected override void Multiply4()
		{
				base.Multiply4();
			
				HideMultiplyButtons();		
				RestoreCardButtons();
		}
		
		protected override void Multiply5()
		{
				base.Multiply5();
			
				HideMultiplyButtons();		
				RestoreCardButtons();
		}
		
		protected override void Multiply8()
		{
				base.Multiply8();
			
				HideMultiplyButtons();		
				RestoreCardButtons();
		}
		
		protected override void Multiply10()
		{
				base.Multiply10();
			
				HideMultiplyButtons();		
				RestoreCardButtons();
		}
		
		private void HideMultiplyButtons()
		{
				for (int i = 0; i < multiplyButtons.Length; i++) 
				{
						multiplyButtons[i].Hide(true);
				}
				multiplySelect = false;
		}
		
		private void ShowMultiplyButtons()
		{
				for (int i = 0; i < multiplyButtons.Length; i++) 
				{
						multiplyButtons[i].Hide(false);
				}
				multiplySelect = true;
		}
		
		private void OpenMultiply()
		{
				ShowMultiplyButtons();
				SaveCardButtons();
				
				// The toggle stays inactive until a multiplier choice runs RestoreCardButtons.
				toggleMultiply.gameObject.SetActiveRecursively(false);
		}
		

	private void SaveCardButtons()
	{
	
			for (int i = 0; i < HandCards.Length; i++) 
			{
					// The state is captured before hiding; otherwise the restore would see every
					// card as hidden.
					HandButtonState[i] = HandCards[i].IsHidden();
					HandCards[i].Hide(true);
			}
			
			for (int i =0; i < iCardIndex; i++) 
			{
					PickButtonState[i] = PickedCards[i].IsHidden();
					PickedCards[i].Hide(true);
			}
			
			ClearButton.Hide(true);	
			ReturnToGameButton.Hide(true);	
	}
	
	private void RestoreCardButtons()
	{
			for (int i = 0; i < HandCards.Length; i++) 
			{
					HandCards[i].Hide( HandButtonState[i]);
			}
			
			for (int i =0; i < iCardIndex; i++) 
			{
					PickedCards[i].Hide( PickButtonState[i] );
			}
			
			ClearButton.Hide(false);	
			ReturnToGameButton.Hide(false);
		
			toggleMultiply.gameObject.SetActiveRecursively(true);
	}
	
		protected override bool CardButtonClicked(CardButtonBehaviour CardButton)
		{
				// Returning false without calling the base keeps the base card handling from
				// running while the multiplier choice is open.
				if(multiplySelect)
				{
						return false;
				}
				
				return base.CardButtonClicked(CardButton);
				
	}

	
	

}
