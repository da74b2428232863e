/// <summary>
/// The state before a deal. Begin resets the bet-button state, enables the more-games and pick
/// buttons and tests the bet buttons, all through messages. Finish reshuffles every card pack,
/// disables those buttons, publicly announces PeekDealBegins and then has DealingSystem peek the
/// deal.
/// </summary>
public class WaitingForDealGameState : GameState
{
	public override GameStateBehaviour.GameStateType GetState()
	{
		return GameStateBehaviour.GameStateType.WaitingForDeal;
	}

    
	public override void Begin()
	{
        Messenger<float>.Broadcast(MessengerMessageType.ResetAnyBetButtonPressed, 0f);
        Messenger<float>.Broadcast(MessengerMessageType.EnableMoreGamesButtons, 0f);
        Messenger<float>.Broadcast(MessengerMessageType.EnablePickButton, 0f);
        Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons,0f);
   
    }
	
	public override void Finish()
	{
        Messenger<float>.Broadcast(MessengerMessageType.ReplaceAllCardsInAllPacksAndShuffle, 0f);

        Messenger<float>.Broadcast(MessengerMessageType.DisableMoreGamesButtons, 0f);
        Messenger<float>.Broadcast(MessengerMessageType.DisablePickButton, 0f);

        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PeekDealBegins, true);
        DealingSystem.GetInstance().PeekDeal();
	}
}
