/*
 * Adds bets one coin at a time across several hands in split-bet mode, then adds bonus bets once
 * the last hand is at the maximum. BetOneClicked checks the game state and cash before calling
 * BetOne or SetInitialBet. It then plays a clip chosen by the first hand's bet and refreshes the
 * previews and bet numbers.
 */
using UnityEngine;

public class SH_SplitBetBettingSystem : SplitBetBettingSystem
{
	/// <summary>
	/// Indexed by the first hand's bet minus one, so it needs one clip for each bet level from 1
	/// up.
	/// </summary>
	public AudioClip[] betSounds;
	
	/// <summary>
	/// While the last hand is below the maximum, the coin goes to the hand with the lowest bet, the
	/// first one on ties, so bets fill evenly: {2,2,1} becomes {2,2,2}, then {3,2,2}.
	/// </summary>
	protected override void BetOne()
    {
		int min = 999;
		int minIndex = -1;
		
		if( Bets[Bets.Length-1] < MaximumBetPerHand)
		{	
			// First round...
			int hint;
			for(int i=0; i < Bets.Length; i++)
			{
				hint = Bets[i];
				if( hint < min )
				{
					min = hint;
					minIndex = i;
				}
			}
			
			if( minIndex < Bets.Length) // we have a minimum, all of them are the same value or not.
			{
				if( Bets[minIndex] < MaximumBetPerHand )
				{
					Bets[minIndex] += 1;
					DealingSystem.GetInstance().SetHandBet(minIndex, Bets[minIndex]);
					if( Bets[minIndex] == MaximumBetPerHand )
					{
						// Sent when the chosen hand reaches the maximum.
						Messenger<bool>.Broadcast (MessengerMessageType.EnableStopLight, true);	
					}
				}
			}
			else if( Bets[0] < MaximumBetPerHand )
			{
				Bets[0]++;
				DealingSystem.GetInstance().SetHandBet(0, Bets[0]);
			}
		}
		else
		{
			// Once the last hand is at the maximum, bonus bets follow: every hand at once, or,
			// when they can be applied separately, the first hand still without one.
			if( !this.BonusBetCanBeAppliedSeparately )
			{
				for(int i=0; i < BonusBets.Length; i++)
				{
					this.BonusBets[i] = this.BonusBetPerHand;
					PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.BonusBetChanges, true);
					DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);
				}
			}
			else
			{
				Debug.Log("Separate Bonus Bets");
				for(int i=0; i < BonusBets.Length; i++)
				{
					if( BonusBets[i] == 0 )
					{
						this.BonusBets[i] = this.BonusBetPerHand;
						DealingSystem.GetInstance().SetHandBet(i, Bets[i] + BonusBets[i]);
						break;
					}
				}
			}
		}
    }
	
	public override void BetOneClicked()
    {
        if (GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal)
        {
            Messenger<float>.Broadcast(MessengerMessageType.DisableStopLight, 0.0f);

            // A false AnyBetButtonPressed marks the first press of a round, so the previous bets
            // and winnings are cleared before the first coin.
            if (AnyBetButtonPressed)
            {
                // Betting stops once the last hand has its bonus.
                if (BonusBets[BonusBets.Length - 1] == 0) // Valid to bet!
                {
                    if (Bets[Bets.Length - 1] == MaximumBetPerHand)
                    {
						 // Here we are in the bonus bet territory. We need to determine if bets are variable or 
						// fixed
						if( this.BonusBetCanBeAppliedSeparately )
						{
	                        // Cash must cover the current total plus one bonus; applying them all
	                        // at once needs a bonus for every available hand.
	                        if (GameStateManagerBehaviour.GetCash() >= this.BonusBetPerHand + GameStateManagerBehaviour.GetTotalBet())
	                        {
	                            BetOne();
								PlayAudioBasedOnBet();
	                            Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
	                        }
						}
						else
						{
							if( GameStateManagerBehaviour.GetCash() >= this.BonusBetPerHand * GetNumberOfHandsAvailable() + GameStateManagerBehaviour.GetTotalBet() )
							{
								this.SetInitialBet();
								PlayAudioBasedOnBet();
								Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
							}
						}
                    }
                    else if (GameStateManagerBehaviour.GetCash() >= 1 + GameStateManagerBehaviour.GetTotalBet())
                    {
                        BetOne();
						PlayAudioBasedOnBet();
                        Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
                    }
                }
            }
            else
            {
                Messenger<float>.Broadcast(MessengerMessageType.HideAllHeldIndicators, 0.0f);

                if (GameStateManagerBehaviour.GetCash() >= 1)
                {
                    ZeroBet();
                    Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                    BetOne();
					PlayAudioBasedOnBet();
                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
                    SetAnyBetButtonPressed(true);
                }
                else
                {
					PlayAudioBasedOnBet();
                    ZeroBet();
                    Messenger<int>.Broadcast(MessengerMessageType.HideWinnings, 0);
                    Messenger<float>.Broadcast(MessengerMessageType.UpdateBetPreviews, 0.0f);
                    SetAnyBetButtonPressed(true);
                }
            }
        }
        UpdateBetNumbers();
    }
	
	/// <summary>
	/// Needs hand 0's bet between 1 and betSounds.Length; a bet of 1 plays betSounds[0].
	/// </summary>
	public void PlayAudioBasedOnBet()
	{
		int iBet = GetCurrentBet(0);
		AudioManagerBehaviour.Instance.PlayClip(betSounds[iBet-1]);
	}
}
