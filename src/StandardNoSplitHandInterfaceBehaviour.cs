/*
 * A single-hand view with one bet indicator button. The button is enabled and disabled along with
 * the hand and shows the current bet as text. Evaluation calls pass straight to the base helpers.
 */
using UnityEngine;

public class StandardNoSplitHandInterfaceBehaviour : HandInterfaceBehaviour {
	public UIButton BetIndicator;

	public override void Disable()
	{
		BaseDisable();
		BetIndicator.controlIsEnabled = false;
	}

	public override void Enable()
	{
		BaseEnable();
		BetIndicator.controlIsEnabled = true;
	}
    
	void Start ()
	{
		StartBase();
	}
	
	public override void SetCurrentBet(int iBet)
	{
		// Announces the bet to all listeners before the base class stores it, then shows it in the
		// indicator text.
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.AllHandsBetSet, iBet);
		BaseSetCurrentBet(iBet);
		BetIndicator.spriteText.Text = iBet.ToString();
	}

	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		BaseShowStandardEvaluation(Result);
	}
	
	public override void ShowProspectiveEvaluation(int PretendWinnings)
	{
		BaseShowProspectiveEvaluation(PretendWinnings);
	}
	
	public override void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result)
	{
		BaseShowFinalEvaluation(Result);
	}
	
	public override void ShowWinnings(EvalManagerBehaviour.HandResultType Result, int iWinnings)
	{
		BaseShowWinnings(Result, iWinnings);
	}
}
