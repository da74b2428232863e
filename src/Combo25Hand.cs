using UnityEngine;

public class Combo25Hand : Hand
{
	public bool isSTP;
	
	/// <summary>
	/// STP hands in turbo mode play one turbo sound when card index 4 is dealt, never on a draw;
	/// other hands use the base sound.
	/// </summary>
	protected override void playDealCardSound( int iCardIndex, bool bInstant, bool bDraw )
	{
		if( isSTP )
		{
			if( GameStateManagerBehaviour.IsTurboSpeed() )
			{
				if (iCardIndex == 4 && !bDraw )
				{
					STPAudioManager.PlayTurboDeal();
				}
			}
			else
			{
				AudioManagerBehaviour.PlayDealCardSound();
			}
		}
		else
		{
			base.playDealCardSound( iCardIndex, bInstant, bDraw );
		}
	}
	
}
