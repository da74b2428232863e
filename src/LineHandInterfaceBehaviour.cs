/*
 * A hand view that keeps a separate bet per line, each shown in its own label. It forwards enable,
 * disable, button-state and hide-card calls to a set of dummy hands so they follow it. Evaluation
 * and winnings display go straight to the base class helpers.
 */
using UnityEngine;

public class LineHandInterfaceBehaviour : HandInterfaceBehaviour
{
	protected int[] Bets;
	public SpriteText[] BetLabels;
	public HandInterfaceBehaviour[] DummyHands;

	void Awake()
	{
		// One bet slot per label, so line indexes passed to SetCurrentBet must be below
		// BetLabels.Length.
		Bets = new int[BetLabels.Length];
	}

	void Start ()
	{
		StartBase();
	}

	public override void Enable()
	{
		for(int i=0; i<BetLabels.Length; i++){
			BetLabels[i].Text = Bets[i].ToString();
		}
		BaseEnable();
		foreach(HandInterfaceBehaviour Dummy in DummyHands)
		{
			Dummy.Enable();
		}
	}
	
	public override void Disable()
	{
		BaseDisable();
		foreach(HandInterfaceBehaviour Dummy in DummyHands)
		{
			Dummy.Disable();
		}
	}
	
	/// <summary>
	/// Storing a bet re-runs Enable, which rewrites every line label and re-enables this hand and
	/// all dummies.
	/// </summary>
	public override void SetCurrentBet(int iLine, int iBet)
	{
		Bets[iLine] = iBet;
		Enable();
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
	
	public virtual void ShowFinalEvaluation(EvalManagerBehaviour.HandResultType Result, int iLine)
	{
	}
	
	public override void ShowWinnings(EvalManagerBehaviour.HandResultType Result, int iWinnings)
	{
		BaseShowWinnings(Result, iWinnings);
	}
	
	public override void ClearButtonStates()
	{
		for(int i=0; i<CardButtons.Length; i++)
		{
			CardButtons[i].controlIsEnabled = false;
		}

		foreach(HandInterfaceBehaviour Dummy in DummyHands){
			Dummy.ClearButtonStates();
		}
	}
	
	public override void StoreButtonStates()
	{
		// CardButtonStates must hold at least as many entries as CardButtons; RestoreButtonStates
		// copies them back in the same order.
		for(int i=0; i<CardButtons.Length; i++)
		{
			CardButtonStates[i] = CardButtons[i].controlIsEnabled;
		}

		foreach(HandInterfaceBehaviour Dummy in DummyHands){
			Dummy.StoreButtonStates();
		}
	}
	
	public override void RestoreButtonStates()
	{
		for(int i=0; i<CardButtons.Length; i++)
		{
			CardButtons[i].controlIsEnabled = CardButtonStates[i];
		}
		
		foreach(HandInterfaceBehaviour Dummy in DummyHands){
			Dummy.RestoreButtonStates();
		}
	}
	
	public override void HideAllCards()
	{
		// Loops over CardSprites but also indexes CardButtons, so CardButtons must be at least as
		// long. The buttons are un-hidden with Hide(false) even as the sprites are hidden.
		for(int i=0; i<CardSprites.Length; i++)
		{
			if(CardSprites[i] != null)
			{
				HideCardSprite(i);
			}
			CardButtons[i].Hide( false );
		}

		foreach(HandInterfaceBehaviour Dummy in DummyHands){
			Dummy.HideAllCards();
		}
	}
	
}
