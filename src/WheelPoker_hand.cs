/*
 * Specializes a poker hand for the wheel variant. On a top award it shows the top result and
 * winnings on each bet hand and, when wins pay on the deal, collects this hand's payout. It also
 * manages two spin buttons. They start hidden, appear with a blinking flasher through
 * ShowSpinButton, and hide again when pressed before control passes to the wheel dealing system's
 * SpinPressed. The buttons find their callback by method name, so renaming spinButtonPressed
 * breaks the link.
 */
using UnityEngine;

// WHeel POker hand

public class WheelPoker_hand : Hand
{
	public UIButton SpinButton;
	public WheelSpinFlashButton SpinFlasher;
	public UIButton SpinActionButton;
	public Material GreyButtonMaterial;
	public Material OriginalSpinButtonMaterial;

	public override void HandleTopAward()
	{
		DealingSystem.GetInstance().SetRoyalFlushesDealt(true);
		TopAwardAchieved = false;
		// Only the first GetHandsBet hands are updated, so hands that were not bet keep their
		// current display.
		for (int i = 0; i < DealingSystem.GetInstance().GetHandsBet(); i++)
		{
			DealingSystem.GetInstance().Hands[i].Interface.ShowFinalEvaluation(TopResult);
			DealingSystem.GetInstance().Hands[i].Interface.ShowWinnings(TopResult, Winnings);
		}
		if (GameStateManagerBehaviour.GetWinOnDeal())
		{
			int currentDealBet = BettingSystem.GetInstance().GetCurrentDealBet(HandIndex);
			// A positive deal bet takes priority: its deal winnings are shown and the method
			// returns before the regular bet is collected.
			if (currentDealBet > 0)
			{
				DealWinnings = GameStateManagerBehaviour.CollectDealWinnings(Result, currentDealBet);
				Interface.ShowProspectiveEvaluation(DealWinnings);
				return;
			}
			int currentBet = BettingSystem.GetInstance().GetCurrentBet(HandIndex);
			Winnings = GameStateManagerBehaviour.CollectWinnings(Result, currentBet, HandIndex, true);
			Interface.ShowProspectiveEvaluation(Winnings);
		}
	}

	// Called when the script instance is being enabled
	protected override void OnEnable()
	{
		// The callback is bound by name at press time, and both buttons are hidden and disabled
		// before the base enable runs.
		SpinButton.scriptWithMethodToInvoke = this;
		SpinButton.methodToInvoke = "spinButtonPressed";
		SpinButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		SpinButton.renderer.enabled = false;
		SpinButton.enabled = false;
		SpinButton.gameObject.active = false;
		SpinButton.controlIsEnabled = false;
		SpinActionButton.renderer.enabled = false;
		SpinActionButton.enabled = false;
		SpinActionButton.gameObject.active = false;
		SpinActionButton.controlIsEnabled = false;
		base.OnEnable();
	}

	public void ShowSpinButton()
	{
		// The flasher gets the action button and both materials, so it can alternate the button
		// between grey and original.
		SpinFlasher.StartBlinking(SpinActionButton, GreyButtonMaterial, OriginalSpinButtonMaterial);
		SpinActionButton.scriptWithMethodToInvoke = this;
		SpinActionButton.methodToInvoke = "spinButtonPressed";
		SpinActionButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		SpinButton.enabled = true;
		SpinButton.renderer.enabled = true;
		SpinButton.gameObject.active = true;
		SpinButton.controlIsEnabled = true;
		SpinActionButton.enabled = true;
		SpinActionButton.renderer.enabled = true;
		SpinActionButton.gameObject.active = true;
		SpinActionButton.controlIsEnabled = true;
	}

	public void spinButtonPressed()
	{
		SpinFlasher.StopBlinking();
		SpinButton.renderer.enabled = false;
		SpinButton.enabled = false;
		SpinButton.gameObject.active = false;
		SpinButton.controlIsEnabled = false;
		SpinActionButton.renderer.enabled = false;
		SpinActionButton.enabled = false;
		SpinActionButton.gameObject.active = false;
		SpinActionButton.controlIsEnabled = false;
		// The cast requires the dealing singleton to be the wheel subclass; any other type throws
		// InvalidCastException.
		WheelPoker_DealingSystem wheelPoker_DealingSystem = (WheelPoker_DealingSystem)DealingSystem.GetInstance();
		wheelPoker_DealingSystem.SpinPressed();
	}
}
