/// <summary>
/// Game state that passes control to outside listeners. Begin subscribes to the CustomGameStateEnds
/// message and broadcasts the pending state type. When that message arrives, BreakOut unsubscribes
/// and tells the state manager to finish the custom state.
/// </summary>
public class CustomGameState : GameState
{
	public override GameStateBehaviour.GameStateType GetState()
	{
		return GameStateBehaviour.GameStateType.Custom;
	}

	public override void Begin()
	{
        Messenger<float>.AddListener(MessengerMessageType.CustomGameStateEnds, BreakOut);

        Messenger<GameStateBehaviour.GameStateType>.Broadcast(MessengerMessageType.CustomGameStateBegins, GameStateManagerBehaviour.GetPendingStateType()); 
	}

	
	public override void Update()
	{
	}

    private void BreakOut(float f)
    {
        Messenger<float>.RemoveListener(MessengerMessageType.CustomGameStateEnds, BreakOut);
        GameStateManagerBehaviour.FinishCustomState();
    }
}
