/// <summary>
/// Base for game states: each reports its type, with optional Begin, Update and Finish hooks.
/// </summary>
public abstract class GameState
{
    public abstract GameStateBehaviour.GameStateType GetState();

	protected GameState() {}
	
	public virtual void Begin()	 {}
	
	public virtual void Update() {}
	
	public virtual void Finish() {}
}
