/*
 * Shows the pay for this guide's hand at one bet level, and rescales that figure when a total
 * multiplier is broadcast. UpdatePaytable stores the unmultiplied winnings, and OnSetMultiplier
 * redraws the label as winnings times the received multiplier, so the base value is kept.
 */
using UnityEngine;

public class STPHandGuideBehaviour : HandGuideBehaviour {
	
	public SpriteText Winnings;
	
	private int winnings;

	/// <summary>
	/// Uses the only bet when just one is given, otherwise the second entry, Bets[1].
	/// </summary>
	public override void UpdatePaytable(int[] Bets, PayTableBehaviour PayTable, int[] CalculateBets)	
	{
		int iBet;

		if (Bets.Length == 1)
		{
			iBet = Bets[0];
		}
		else
		{
			iBet = Bets[1];
		}

		winnings = PayTable.CalculateWinnings(this.Hand, iBet);
		Winnings.Text = winnings.ToString();

	}
	
	protected override void DoStart()
	{
	}
	


	/// <summary>
	/// Both the set and the reset multiplier messages go to the same handler, which multiplies the
	/// stored winnings.
	/// </summary>
	void OnEnable()
	{
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.STPSetTotalMultiplier, new PublicCallback<int>(OnSetMultiplier));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.STPResetMultiplier, new PublicCallback<int>(OnSetMultiplier));
	}

	void OnDisable()
	{
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.STPResetMultiplier, new PublicCallback<int>(OnSetMultiplier));
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.STPSetTotalMultiplier, new PublicCallback<int>(OnSetMultiplier));
	}

	void OnSetMultiplier(int multiply)
	{
		Winnings.Text = (winnings * multiply).ToString();
	}	

}
