/*
 * Adjusts the play screen to the listener's purchase state. When the game is unpurchased, the win
 * and credit labels are shifted and the pick button is hidden at start. Deal taps go to Deal,
 * which closes the paytable's top menu before dealing. The bet label is hidden while a win amount
 * shows.
 */
using UnityEngine;
using System.Collections;

public class iPhone3510PlayScreenInterfaceBehaviour : PlayScreenInterfaceBehaviour 
{
	public Iphone3510Listener			listener;
	public iPhone3510PaytableInterface	paytable;
	
	override protected void					SetupButtons()
	{
		if(!listener.isPurchased())
		{
			// Both offsets grow before base.SetupButtons runs, so the base layout already sees the
			// shifted values.
			WinPosOffsetY += Iphone3510Listener.Y_POS_OFFSET;
			CreditPosOffsetY += Iphone3510Listener.Y_POS_OFFSET;
		}
		base.SetupButtons();
		
		DealButton.scriptWithMethodToInvoke	= this;
		DealButton.methodToInvoke			= "Deal";
		DealButton.whenToInvoke				= POINTER_INFO.INPUT_EVENT.TAP;
		
		StartCoroutine(setupMoreGamesButton());
	}
	
	override protected void					OnStart()
	{
		if(!listener.isPurchased())
			PickButton.Hide(true);
	}
	
	private IEnumerator						setupMoreGamesButton()
	{
		// Waits one frame before wiring the button. If BigMoreGamesButton is still null after that
		// frame, it stays unwired.
		yield return 1;
		
		if(BigMoreGamesButton != null)
		{
			BigMoreGamesButton.scriptWithMethodToInvoke	= this;
			BigMoreGamesButton.methodToInvoke			= "BigMoreGames";
			BigMoreGamesButton.whenToInvoke				= POINTER_INFO.INPUT_EVENT.TAP;
		}
	}
	
	override protected void ShowWinMoneyLabel(int iCash)
	{
		base.ShowWinMoneyLabel(iCash);
		BetLabel.Hide(true);
	}

	override protected void	HideWinMoneyLabel()
	{
		base.HideWinMoneyLabel();
		BetLabel.Hide(false);
	}

	override protected void Deal()
	{
		paytable.CloseTopMenu();
		base.Deal();
	}
}
