/*
 * Swaps the bet label and the game name out while a win amount shows, and brings both back when it
 * hides.
 */
using UnityEngine;

public class Pocket3510PlayScreen : PocketPokerPlayScreenInterface
{
	public GameObject gameNameText;
	
	protected override void ShowWinMoneyLabel(int iCash)
	{
		base.ShowWinMoneyLabel(iCash);
		BetLabel.Hide(true);
		gameNameText.SetActive(false);
	}
	
	protected override void HideWinMoneyLabel()
	{
		base.HideWinMoneyLabel();
		BetLabel.Hide(false);
		gameNameText.SetActive(true);
	}
}
