/*
 * Adds a win indicator and draw sounds to a split hand's display. An evaluation other than Nothing
 * shows the indicator and announces blinking and the winning row; HideHandIndicator reverses all
 * three. Each drawn card that is not held plays two draw clips. At game speed 2 they play only
 * once, until an SH_PlayDrawAudio message sets the flag again.
 */
using UnityEngine;

public class SH_SplitHandInterfaceBehaviour : StandardSplitHandInterfaceBehaviour 
{
	public AudioClip[] drawSounds;
	/// <summary>
	/// Hand whose cards are checked for the held flag.
	/// </summary>
	public Hand h;
	protected override void OnStart()
	{
		base.OnStart();
		this.HandIndicatorButton.gameObject.SetActive(false);
	}
	
	protected virtual void OnEnable() 
	{	
		base.OnEnable();
		Messenger<DealCardRequest>.AddListener(MessengerMessageType.DrawCard, OnDrawCard);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.SH_PlayDrawAudio, SetPlayDrawSound);
	}
	
	protected virtual void OnDisable() 
	{	
		base.OnDisable();
		Messenger<DealCardRequest>.RemoveListener(MessengerMessageType.DrawCard, OnDrawCard);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.SH_PlayDrawAudio, SetPlayDrawSound);
	}
	
	public override void ShowStandardEvaluation(EvalManagerBehaviour.HandResultType Result)
    {
        if (Result != EvalManagerBehaviour.HandResultType.Nothing)
        {
            this.HandIndicatorButton.gameObject.SetActive(true);
			PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.SH_FlagBlinking,true);
			PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.SH_WinningRow, Result);
        }

		BaseShowStandardEvaluation(Result);
    }
	
	public override void HideHandIndicator()
    {
        this.HandIndicatorButton.gameObject.SetActive(false);
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.SH_FlagBlinking,false);
		PublicMessenger<EvalManagerBehaviour.HandResultType>.Broadcast(PublicMessengerMessageType.SH_WinningRow, EvalManagerBehaviour.HandResultType.Nothing);
    }
	
	
	// Bad practice since we are deep coupling to DealCardRequest. Look for and alternative
	private void OnDrawCard(DealCardRequest R)
    {
		// Held cards are not replaced, so they make no sound.
		if( h.GetCard( R.GetCard() ).IsHeld() )
		{
			return;
		}
		
		// At speed 2, the clips play once per setting of the flag rather than once per card.
		if( GameStateManagerBehaviour.GetGameSpeed() == 2 )
		{
			if( playDrawSound == true )
			{
				playDrawSound = false;
				AudioManagerBehaviour.Instance.PlayClip(drawSounds[0]);	
	   			AudioManagerBehaviour.Instance.PlayClip(drawSounds[1]);	
			}
			
		}
		else
		{
			AudioManagerBehaviour.Instance.PlayClip(drawSounds[0]);	
   			AudioManagerBehaviour.Instance.PlayClip(drawSounds[1]);	
		}
			
    }
	
	/// <summary>
	/// Starts true so the first draw at speed 2 is heard.
	/// </summary>
	private bool playDrawSound = true; 
	
	public void SetPlayDrawSound( bool play )
	{
		playDrawSound = play;
	}
}
