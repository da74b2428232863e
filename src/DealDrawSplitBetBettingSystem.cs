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
	/// The same bet buttons place both stakes: each hand's deal bet follows its draw bet, and is set
	/// before an automatic deal so the deal sees it.
	/// </summary>
	private void MatchDealBets()
	{
		for (int i = 0; i < DealBets.Length; ++i)
		{
			DealBets[i] = Bets[i];
			DealingSystem.GetInstance().SetHandBetOnDeal(i, DealBets[i]);
		}

		Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
	}

	public override void SetInitialBet() { base.SetInitialBet(); MatchDealBets(); }
	protected override void BetOne() { base.BetOne(); MatchDealBets(); }
	protected override void BetAllHands() { base.BetAllHands(); MatchDealBets(); }
	protected override void BetMax() { base.BetMax(); MatchDealBets(); }
	protected override void ZeroBet() { base.ZeroBet(); MatchDealBets(); }
	protected override void OnAutoDeal(float f) { MatchDealBets(); base.OnAutoDeal(f); }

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
