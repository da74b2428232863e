/*
 * The dealing state passes each phase to the DealingSystem singleton. Begin clears the stop-light
 * search, deal winnings, results and announced bet before the deal starts, Update advances the
 * deal each frame, and Finish ends it. DealCardRequest is a plain record of a hand and card slot,
 * optionally flagged instant or tied to a specific card.
 */
using System;

public class DealingGameState : GameState
{
	public override GameStateBehaviour.GameStateType GetState()
	{
		return GameStateBehaviour.GameStateType.Dealing;
	}
	
	public override void Begin()
	{
        Messenger<bool>.Broadcast(MessengerMessageType.LookForNonBonusStopLight, true);
        Messenger<bool>.Broadcast (MessengerMessageType.ZeroDealWinnings, true);
        Messenger<bool>.Broadcast(MessengerMessageType.ZeroAllResults, true);
        Messenger<float>.Broadcast(MessengerMessageType.AnnounceHandsBet, 0f); //this needs to be done, otherwise we might win with a multiplier from the previous win.
        // Game-specific winnings are zeroed together with the broadcast resets above, before
        // BeginDealing runs.
        GameStateManagerBehaviour.SetGameSpecificWinnings(0);
        DealingSystem.GetInstance().BeginDealing();
	}

    private void SkipDrawing()
    {
        DealingSystem.GetInstance().SkipDrawing();
    }

	
	public override void Update()
	{
        DealingSystem.GetInstance().UpdateDeal();
	}

    /// <summary>
    /// Win-sound permission comes from DealingSystem. The drawing state asks the same question
    /// through a differently named DealingSystem method.
    /// </summary>
    public bool CanWePlayWinSounds()
    {
        return DealingSystem.GetInstance().CanPlayWinSounds();
    }
	
	public override void Finish()
	{
        DealingSystem.GetInstance().FinishDealing();
	}
}

public class DealCardRequest
{
    int Hand;
    int Card;
    Card SpecificCard;
    bool bSpecific;
    bool bInstant;

    /// <summary>
    /// This form leaves both bInstant and bSpecific false.
    /// </summary>
    public DealCardRequest(int iHand, int iCard)
    {
        Hand = iHand;
        Card = iCard;
    }

    public DealCardRequest(int iHand, int iCard, bool Instant)
    {
        Hand = iHand;
        Card = iCard;
        bInstant = Instant;
    }

    /// <summary>
    /// This is the only place bSpecific is set, so IsSpecific stays false unless this is called.
    /// </summary>
    public void SetSpecificCard(Card C)
    {
        SpecificCard = C;
        bSpecific = true;
    }

    public Card GetSpecificCard()
    {
        return SpecificCard;
    }

    /// <summary>
    /// Writes a debug log line on every query.
    /// </summary>
    public bool IsSpecific()
    {
            UnityEngine.Debug.Log("Is Specific?");
            return bSpecific;
    }

    public bool IsInstant()
    {
        return bInstant;
    }

    public int GetHand()
    {
        return Hand;
    }

    public int GetCard()
    {
        return Card;
    }

    public string ToString()
    {
        return String.Empty;
    }
}
