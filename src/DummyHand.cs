/*
 * A hand that takes and shows cards but never scores: EvaluateMe and ReceiveEvaluation do nothing,
 * and GetWinnings returns zero. Each dealing method first returns any card already in the slot to
 * MyPack and destroys its sprite. It then places a new card from the pack and updates the
 * Interface sprite for that slot.
 */
using UnityEngine;

public class DummyHand : Hand
{

    protected override void EvaluateMe( int ind )
	{
		//DoNothing
	}

	protected override void ReceiveEvaluation( EvalManagerBehaviour.HandResultType rResult )
	{
	}

	public override int GetWinnings ()
	{
		return 0;
	}

	public virtual void SetHandBet( int iLine, int iBet )
	{

	}

	/// <summary>
	/// Skips empty slots and clears each filled one, then shuffles the pack once after every card
	/// is back.
	/// </summary>
	public override void ReplaceAllCardsAndShuffle()
	{
        if (Cards == null) return;
		for( int i = 0; i < Cards.Length; i++ )
		{
			if( Cards[i] != null )
			{
				Interface.DestroyCardSprite(i);
				MyPack.ReplaceCard(Cards[i]);
				Cards[i] = null;
			}
		}
		MyPack.Shuffle();
	}

	/// <summary>
	/// Unlike DealSpecific, this plays no sound, broadcasts nothing and leaves the new sprite
	/// hidden.
	/// </summary>
	public override void SilentDeal( int iCardIndex, Card C, bool bInstant )
	{
		if( Cards[iCardIndex] != null )
		{
			Interface.DestroyCardSprite(iCardIndex);
			MyPack.ReplaceCard(Cards[iCardIndex]);
		}

		Cards[iCardIndex] = MyPack.FindMatchingCard(C);
		Interface.SetCardSprite(iCardIndex, Cards[iCardIndex]);
		Interface.MatchCardPositionAndScale(iCardIndex);
		Interface.HideCardSprite(iCardIndex);
	}

	public override Card DealSpecific( int iCardIndex, Card C, bool bInstant, bool bDraw = false, bool skipSound = false )
	{
        if( !skipSound )
            AudioManagerBehaviour.PlayDealCardSound();

		if( Cards[iCardIndex] != null )
		{
			Interface.DestroyCardSprite(iCardIndex);
			MyPack.ReplaceCard(Cards[iCardIndex]);
		}
		Cards[iCardIndex] = MyPack.FindMatchingCard( C );
		// The DealMiniCard message goes out only for hand 0, and only on a first deal, not a draw.
		if( !bDraw && HandIndex == 0 )
		{
			Messenger<Card>.Broadcast( MessengerMessageType.DealMiniCard, Cards[iCardIndex] );
		}
		Interface.SetCardSprite(iCardIndex, Cards[iCardIndex]);
		Interface.MatchCardPositionAndScale (iCardIndex);

		return Cards[iCardIndex];
	}

	public Card Deal( int iCardIndex, bool bDraw = false )
	{
		AudioManagerBehaviour.PlayDealCardSound();

		if( Cards[iCardIndex] != null )
		{
			Interface.DestroyCardSprite(iCardIndex);
			MyPack.ReplaceCard(Cards[iCardIndex]);
		}

		// Takes the next card from the pack instead of looking for one that matches a given card.
		Cards[iCardIndex] = MyPack.Deal();

		if( !bDraw && HandIndex == 0 )
		{
			Messenger<Card>.Broadcast( MessengerMessageType.DealMiniCard, Cards[iCardIndex] );
		}

		Interface.SetCardSprite(iCardIndex, Cards[iCardIndex]);
		Interface.MatchCardPositionAndScale (iCardIndex);

		return Cards[iCardIndex];
	}

	public override bool IsDummy()
	{
		return true;
	}


}
