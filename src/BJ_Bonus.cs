/*
 * Drives the blackjack bonus visuals: a large fading indicator, pulsing "bug" sprites, and a
 * scripted top-award sequence that holds the first hand's cards and forces a draw. Awake stores
 * the component in a static field so other code can reach it through GetInstance. While enabled,
 * it listens for a message that hides the bug, and for pick-screen messages that hide and show the
 * bug sprite. The all-hands bug appears only when every hand's result is a blackjack. Per-hand
 * bugs are started for whatever sprite the caller passes in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BJ_Bonus : MonoBehaviour
{

	/// <summary>
	/// Holds whichever instance ran Awake last; it stays null until some instance's Awake has run.
	/// </summary>
	private static BJ_Bonus Instance;
	
	public PackedSprite bonusBJIndicator;
	public PackedSprite bugBJIndicator;
	private PackedSprite[] bugs ;

	private void Awake()
	{
		Instance = this;
	}
	
	public static BJ_Bonus GetInstance()
	{
		return Instance;
	}
	
	/////////////////////////////

	protected void OnEnable()
	{
		// HideAllHeldIndicators goes through HideBug to the hide path of ShowBugIndicator.
		Messenger<float>.AddListener(MessengerMessageType.HideAllHeldIndicators, new Callback<float>(HideBug));	
		Messenger<float>.AddListener(MessengerMessageType.OpenPickScreen, new Callback<float>(PickScreenIsOpen));
		Messenger<float>.AddListener(MessengerMessageType.UnpauseMainScreen,new Callback<float>(PickScreenIsClosed));
	}
	
	protected void OnDisable()
	{
		// Each delegate built here from the same instance method compares equal to the one added
		// in OnEnable, which lets the removal match.
		Messenger<float>.RemoveListener(MessengerMessageType.HideAllHeldIndicators, new Callback<float>(HideBug));	
		Messenger<float>.RemoveListener(MessengerMessageType.OpenPickScreen, new Callback<float>(PickScreenIsOpen));
		Messenger<float>.RemoveListener(MessengerMessageType.UnpauseMainScreen,new Callback<float>(PickScreenIsClosed));
	}
	
	///////////////////////////////	
	// show and hide the big bonus blackjack indicator.
	public void ShowBlackJackIndicator()
	{
		bonusBJIndicator.gameObject.SetActiveRecursively( true );
		
		// Fades alpha from 0 to 1 over one second with no delay, right after the object is
		// activated.
		FadeSprite.Do(bonusBJIndicator,
				      EZAnimation.ANIM_MODE.To,
				      new Color(1,1,1,0),
				      new Color(1,1,1,1),
				      EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.None),
				      1f,
				      0.0f);	
	}

	public IEnumerator HideBlackJackIndicator()
	{
		// Waits one second before the fade-out, then another second so the fade can finish before
		// the object is deactivated.
		yield return new WaitForSeconds(1.0f);

		FadeSprite.Do(bonusBJIndicator,
				      EZAnimation.ANIM_MODE.To,
				      new Color(1,1,1,1),
				      new Color(1,1,1,0),
				      EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.None),
				      1f,
				      0.0f);
		
		yield return new WaitForSeconds(1.0f);
		bonusBJIndicator.gameObject.SetActiveRecursively( false );
	}
	
	public IEnumerator MimicTopAward()
	{
		AudioManagerBehaviour.PlayRoyalFlushSound();

		// Only the first hand takes part in the mimicked top award.
		Hand h = DealingSystem.GetInstance().Hands[0];
		Card[] Cards = h.GetCards();

		// Reads exactly five cards; a card is marked held only when ToggleHold returns true for
		// it.
		for (int i = 0; i < 5; i++)
		{
			if (h.GetInterface().ToggleHold(i, Cards[i]))
				Cards[i].Hold();			
		}

		UIButton drawButton = GameObject.Find("DrawButton").GetComponent<UIButton>();
		// Disabling the draw button keeps the player from drawing during the three-second pause;
		// the state is then set to Drawing directly.
		drawButton.controlIsEnabled = false;
		
		yield return new WaitForSeconds(3f);
		
		GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.Drawing);
	}
	
	/////////////////////////////
	
	public void ShowTopIndicator( bool show )
	{
		if( show )
		{
			// The hold sequence and the fade-in start in the same frame.
			StartCoroutine(MimicTopAward());
			ShowBlackJackIndicator();
		}
		else
		{
			StartCoroutine( HideBlackJackIndicator() );
		}
	}
	
	/////////////////////////////
	
	public void ShowBugIndicator( bool show )
	{
		if( show )
		{			
			// The all-hands bug shows only when every hand is a blackjack. RemoveBJBugs first
			// makes each split hand deactivate its own bug, so the two kinds don't show together.
			if( AllBonusHands() )
			{
				PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.RemoveBJBugs, true);
				StartCoroutine( ControlBugDisplay( show, bugBJIndicator ) );
			}			
		}
		else			
		{
			// Hiding happens whatever the hands hold.
			StartCoroutine( ControlBugDisplay( show, bugBJIndicator ) );
		}	
	}
	
	public void ShowHandBugIndicator( PackedSprite indicator)
	{
		StartCoroutine(ControlBugDisplay( true, indicator));			
	}
	
	public IEnumerator ControlBugDisplay(bool show, PackedSprite indicator )
	{
		if( show )
		{
			indicator.gameObject.SetActiveRecursively( true );
			// Pulses between scale 3 and 0.5, one 0.75-second step each way, until something
			// deactivates the object. The check sits at the top of the loop, so a started cycle
			// always completes.
			while( indicator.gameObject.active )	
			{		
				AnimateScale.Do( indicator.gameObject,
				 				 EZAnimation.ANIM_MODE.To,
				 				 new Vector3(3f,3f,1.0f),
				 				 new EZAnimation.Interpolator(EZAnimation.linear), 0.75f);
				yield return new WaitForSeconds(0.75f);
				
				AnimateScale.Do( indicator.gameObject,
					 			 EZAnimation.ANIM_MODE.To,
					 			 new Vector3(0.5f,0.5f,5.0f),
					 			 new EZAnimation.Interpolator(EZAnimation.linear), 0.75f);
				yield return new WaitForSeconds(0.75f);
			}
		}
		else
		{
			// The object is deactivated in the same step this shrink starts. Deactivating it also
			// ends any show loop for the same sprite at that loop's next check.
			AnimateScale.Do( indicator.gameObject,
				 				 EZAnimation.ANIM_MODE.To,
				 				 new Vector3(0.1f,0.1f,5.0f),
				 				 new EZAnimation.Interpolator(EZAnimation.linear), 0.5f);
			indicator.gameObject.SetActiveRecursively( false );
		} 
	}
	
	public void HideBug( float none )
	{
		ShowBugIndicator( false );
	}
	
	///////////////////////////////
	
	public void PickScreenIsOpen( float none)
	{
		bugBJIndicator.Hide( true );
	}	
	public void PickScreenIsClosed( float none)
	{
		bugBJIndicator.Hide( false );	
	}
	
	
	///////////////////////////////
	
	public bool AllBonusHands()
	{				
		EvalManagerBehaviour.HandResultType result;
		// GetLength(0) gives the number of hands in the dealer's array.
		int PlayableHands =  DealingSystem.GetInstance().Hands.GetLength(0);
		List<Hand> bonusHands = new List<Hand>();
			
		for (int i = 0; i < PlayableHands; i++)
		{
			result = 	DealingSystem.GetInstance().Hands[i].GetResult();			
			if( BonusManager.IsBlackJack( result ))
				bonusHands.Add(DealingSystem.GetInstance().Hands[i]);	
		}
		
		// Example: 3 hands with 2 blackjacks gives 2 != 3, so false. With zero hands, 0 == 0
		// returns true.
		if( bonusHands.Count == PlayableHands)
			return true;
		return false;
	}
	
} /////////////////////////////
