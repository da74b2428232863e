using UnityEngine;

/// <summary>
/// Split-bet system where each hand can also carry a deal bet, a second stake that the dealt hand
/// wins on from the deal pay table. Hands with a deal bet are the hands dealt to.
/// </summary>
public class DealDrawSplitBetBettingSystem : SplitBetBettingSystem
{
	protected int[] DealBets;

	public override void SetNumberOfHandsAvailable(int iNum)
	{
		base.SetNumberOfHandsAvailable(iNum);

		DealBets = new int[iNum];
	}

	public override int GetCurrentDealBet(int iHand)
	{
		return DealBets[iHand];
	}

	/// <summary>
	/// Hands are counted from the front up to the first one with no deal bet.
	/// </summary>
	public override int GetDealHandsBet()
	{
		int iHands = 0;

		while (iHands < DealBets.Length && DealBets[iHands] > 0)
		{
			++iHands;
		}

		return iHands;
	}

	/// <summary>
	/// The deal bets are staked on top of the draw bets.
	/// </summary>
	public override void CollectAllBets()
	{
		base.CollectAllBets();

		for (int i = 0; i < GetNumberOfHandsAvailable(); ++i)
		{
			if (DealBets[i] > 0)
			{
				GameStateManagerBehaviour.CollectBet(DealBets[i]);
			}
		}
	}
}
