/// <summary>
/// Pause state whose Begin, Update and Finish hooks are all empty. It only reports its type.
/// </summary>
public class PauseGameState : GameState
{
	public override GameStateBehaviour.GameStateType GetState()
	{
		return GameStateBehaviour.GameStateType.Pause;
	}
	
	public override void Begin()
	{
	}
	
	
	public override void Update()
	{
	}
	
	public override void Finish()
	{
	}
}
