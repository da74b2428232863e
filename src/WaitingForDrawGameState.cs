/// <summary>
/// Begin only logs. Finish publicly broadcasts PeekDrawBegins and then calls DealingSystem's
/// PeekDraw.
/// </summary>
public class WaitingForDrawGameState : GameState
{
	public override GameStateBehaviour.GameStateType GetState()
	{
		return GameStateBehaviour.GameStateType.WaitingForDraw;
	}
	
	public override void Begin()
	{
		UnityEngine.Debug.Log("Waiting For Draw Begins");
  	}
	
	public override void Finish()
	{
        PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PeekDrawBegins, true);
		DealingSystem.GetInstance().PeekDraw();
	}
}
