/*
 * Extends the split-hand display with a per-hand blackjack bonus sprite. When a hand's evaluation
 * shows a blackjack outside the Dealing state and without a top bonus, it asks the BJ_Bonus object
 * to pulse this hand's sprite. The sprite is deactivated when the hand indicator hides or a
 * RemoveBJBugs message arrives. It is hidden while the pick screen is open and shown again when
 * the main screen unpauses.
 */
using UnityEngine;

public class BJ_SplitHandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour
{
	public PackedSprite bonusIndicator;	//bonus indicator for BJ
	
	///-----------------------------/////////////////////////-----------------------------
	
	private void OnEnable()
	{
		// Each listener registered here is removed by the matching call in OnDisable.
		base.OnEnable();
		Messenger<float>.AddListener(MessengerMessageType.OpenPickScreen, 
				new Callback<float>(PickScreenIsOpen));		
		Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen,
				new Callback<float>(PickScreenIsClosed));	
				
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.RemoveBJBugs, new PublicCallback<bool>(RemoveBug));	
	}
	
	private void OnDisable()
	{
		base.OnDisable();
		Messenger<float>.RemoveListener(MessengerMessageType.OpenPickScreen, 
			    	new Callback<float>(PickScreenIsOpen));
		Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen,
					new Callback<float>(PickScreenIsClosed));
					
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.RemoveBJBugs, new PublicCallback<bool>(RemoveBug));			
	}
	
	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		// The hand indicator button is clickable only when bGold is set.
		if( bGold )
			HandIndicatorButton.controlIsEnabled = true;
		else
			HandIndicatorButton.controlIsEnabled = false;
		
		if(BonusManager.IsBlackJack(DealingSystem.GetInstance().Hands[HandIndex].GetResult()))
		{
			// No per-hand bug during Dealing, or when a top bonus is active, since BJ_Bonus then
			// shows its own top indicator.
			if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.Dealing &&
				!BonusManager.GetInstance().IsTopBJBonus() )			
			{
				GameObject go = GameObject.Find("BJBonus");
				go.GetComponent<BJ_Bonus>().SendMessage("ShowHandBugIndicator", bonusIndicator);
			}
		}
		// The standard display runs after the bug decision, whether or not a bug was started.
		BaseShowStandardEvaluation(Result);		
	}
	
	public override void HideHandIndicator()
	{
		if (WinIndicatorLabel != null)
		{
			WinIndicatorLabel.Hide(true);
			HandIndicatorLabel.Hide(true);
			HandIndicatorButton.Hide(true);
			HandIndicatorButton.controlIsEnabled = false;
			if (DealHandIndicatorButton != null)
			{
				DealHandIndicatorButton.Hide(true);
				DealHandIndicatorButton.controlIsEnabled = false;
			}
		}
		// The bug is removed even when WinIndicatorLabel is null. The broadcast carries this
		// hand's index so listeners can tell which hand hid.
		RemoveBug(true);
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.HideWinIndicators, HandIndex);
	}
	
	
	
	private void RemoveBug( bool none )
	{
		if (bonusIndicator != null)		
			bonusIndicator.gameObject.SetActiveRecursively(false);				
	}
	
	
	///////////////////////////////
	
	public void PickScreenIsOpen( float none)
	{
		bonusIndicator.Hide( true );
	}	
	public void PickScreenIsClosed( float none)
	{
		bonusIndicator.Hide( false );	
	}
	
	
	/////////////////////////////
	
	
	
} /////////////////////////////
