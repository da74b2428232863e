/// <summary>
/// Drawing state that forwards Begin, per-frame Update and Finish to DealingSystem's draw methods.
/// It also passes through requests to skip the next drawn card and the check on whether win sounds
/// may play.
/// </summary>
public class DrawingGameState : GameState
{
	public override GameStateBehaviour.GameStateType GetState()
	{
		return GameStateBehaviour.GameStateType.Drawing;
	}
	
	public void SkipNextDrawnCard()
	{
        DealingSystem.GetInstance().SkipNextDrawnCard();
	}
	
	public override void Begin()
	{
        DealingSystem.GetInstance().BeginDrawing();
	}
	
	
	public override void Update()
	{
        DealingSystem.GetInstance().UpdateDraw();
	}

    public bool CanWePlayWinSounds()
    {
        return DealingSystem.GetInstance().CanWePlayWinSounds();
    }

	public override void Finish()
	{
		 DealingSystem.GetInstance().FinishDrawing();
	}
}
