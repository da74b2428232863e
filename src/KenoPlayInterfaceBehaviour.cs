/*
 * Drives the play-screen controls around a keno side bet. Messages report the keno bet, the number
 * of spots marked and the keno screen opening or closing. These handlers cache those values and
 * show or hide, and enable or disable, the Deal, Draw, Speed, More Games, Erase and Quick Pick
 * buttons to match. Deal uses the cached bet and mark count either to reopen the keno screen or to
 * start dealing. Erase and Quick Pick broadcast their actions back out as messages.
 */
using UnityEngine;

public class KenoPlayInterfaceBehaviour : PlayScreenInterfaceBehaviour
{	
	public UIButton EraseButton;
	public UIButton QuickPickButton;
	
	/// <summary>
	/// Last values received from KenoSetBet and KenoNumberSpotsMarked; Deal and the screen handlers
	/// read these instead of querying the board.
	/// </summary>
	private int kenoBet;
	private int kenoSpotsMarked;
	/// <summary>
	/// True after KenoScreenOpen and false after KenoScreenClose; mark-count updates only change
	/// controls while it is true.
	/// </summary>
	private bool kenoScreenOpen;
	
	/// <summary>
	/// Keeps the last poker bet text so SetKenoBet can rebuild the label with a new keno amount.
	/// </summary>
	private string totalBetDisplay = string.Empty;
	
	protected override void SetupButtons()
	{
		base.SetupButtons();
		
		if(EraseButton != null)
		{
			// The button calls the named method on press, so the string must match the method name
			// exactly; it stays hidden and disabled until the keno screen shows it.
			EraseButton.scriptWithMethodToInvoke = this;
			EraseButton.methodToInvoke = "KenoErasePick";
			EraseButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
			EraseButton.Hide(true);
			EraseButton.controlIsEnabled = false;
		}
		
		if(QuickPickButton != null)
		{
			QuickPickButton.scriptWithMethodToInvoke = this;
			QuickPickButton.methodToInvoke = "KenoQuickPick";
            QuickPickButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
			QuickPickButton.Hide(true);
			QuickPickButton.controlIsEnabled = false;
		}
	}
	
	protected override void Enable()
	{
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenClose, KenoScreenClose);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoSetBet, SetKenoBet);
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoNumberSpotsMarked, KenoSpotsMarked);
	}
	
	protected override void Disable()
	{
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoNumberSpotsMarked, KenoSpotsMarked);
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoSetBet, SetKenoBet);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenClose, KenoScreenClose);
	}
	
	protected override void Deal()
	{
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			// make sure that Keno screen is closed when starting a new round
			if(kenoScreenOpen)
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenClose, 0);
			
			// Erase any previous picks
			PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoClearBoard, 0);
			
			// A keno bet needs at least two marked spots, so with fewer the keno screen reopens
			// for picking. Otherwise dealing starts only if cash covers the poker total plus the
			// keno bet: cash 25 with total 20 and keno 5 deals, but keno 10 does nothing.
			if (kenoBet > 0 && kenoSpotsMarked < 2)
			{
				AudioManagerBehaviour.PlayButtonClick();
				PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoScreenOpen, 0);
			}
			else if(GameStateManagerBehaviour.GetCash() >= GameStateManagerBehaviour.GetTotalBet() + kenoBet)
			{
				DealButton.controlIsEnabled = false;
				GameStateManagerBehaviour.SetState(GameStateBehaviour.GameStateType.Dealing);
			}
		}
	}
	
	
	/// <summary>
	/// The keno stake is shown separately: "25" with kenoBet 5 gives "Bet 25 + 5", and with kenoBet
	/// 0 just "Bet 25".
	/// </summary>
	public override void SetTotalBet(string iTotalBet)
	{
		totalBetDisplay = iTotalBet;
		
		if (BetLabel != null)
		{
			if(PrefaceBetWithBetWord)
			{
                if (kenoBet == 0)
                    BetLabel.Text = "Bet " + iTotalBet;
                else
                    BetLabel.Text = "Bet " + iTotalBet + " + " + kenoBet;
			}
			else
			{
				BetLabel.Text = iTotalBet;
			}
		}
	}
	
	private void SetKenoBet(int bet)
	{
		kenoBet = bet; 
		SetTotalBet(totalBetDisplay);
	}
	
	private void KenoScreenOpen(float f)
	{
		// Quick Pick takes the More Games button's place while the keno screen is up;
		// KenoScreenClose reverses each of these swaps.
		MoreGamesButton.controlIsEnabled = false;
		MoreGamesButton.Hide(true);
		QuickPickButton.Hide(false);
		QuickPickButton.controlIsEnabled = true;
		
		Debug.Log ("Spots marked " + kenoSpotsMarked);
		
		// enable controls according to number of marks made
		if(kenoSpotsMarked < 2)
		{
			DealButton.controlIsEnabled = false;	
		}
		
		else
		{
			SpeedButton.Hide(true);
			SpeedButton.controlIsEnabled = false;
			EraseButton.Hide(false);
			EraseButton.controlIsEnabled = true;
		}
		
		// if player quit applicaton during draw
		// controls will not be accessible after quit
		// if quit is not after draw, player will need to pres deal again
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			DrawButton.controlIsEnabled = false;	
		}
		
		kenoScreenOpen = true;
	}
	
	private void KenoScreenClose(float f)
	{
		MoreGamesButton.Hide(false);
		MoreGamesButton.controlIsEnabled = true;
		QuickPickButton.Hide(true);
		QuickPickButton.controlIsEnabled = false;
		
		kenoScreenOpen = false;
		
		SpeedButton.Hide(false);
		SpeedButton.controlIsEnabled = true;
		EraseButton.Hide(true);
		EraseButton.controlIsEnabled = false;
		
		// Gives back whichever of Deal or Draw fits the current state, undoing the disabling done
		// by KenoScreenOpen or Deal.
		if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
		{
			DealButton.controlIsEnabled = true;	
		}
		
		else if(GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDraw)
		{
			DrawButton.controlIsEnabled = true;	
		}
		
	}
	
	private void KenoSpotsMarked(int i)
	{
		kenoSpotsMarked = i;
		
		// The two-spot threshold matches Deal and KenoScreenOpen: at two or more marks Deal is
		// enabled and Erase replaces Speed, and below that they swap back.
		if(kenoScreenOpen)
		{
			// enable controls for erase/quickpick
			if(kenoSpotsMarked > 1)
			{
				DealButton.controlIsEnabled = true;
				EraseButton.Hide(false);
				EraseButton.controlIsEnabled = true;
				SpeedButton.Hide(true);
				SpeedButton.controlIsEnabled = false;	
			}
			
			else
			{
				DealButton.controlIsEnabled = false; 
				EraseButton.Hide(true);
				EraseButton.controlIsEnabled = false;
				SpeedButton.Hide(false);
				SpeedButton.controlIsEnabled = true;
			}
		}
	}
	
	///////////// Called from Hierarchy ///////////////
	private void KenoErasePick()
	{
		AudioManagerBehaviour.PlayButtonClick();
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoErasePick, 0);
	}
	
	
	private void KenoQuickPick()
	{
		AudioManagerBehaviour.PlayButtonClick();
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.KenoQuickPick, 0);
	}
}
