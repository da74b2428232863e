/*
 * Plays the deal-card sound for the first deal only; cards drawn later come in silently.
 */
using UnityEngine;
public class VP100_Hand : Hand
{
	
	protected override void playDealCardSound(int iCardIndex, bool bInstant, bool bDraw)
	{		
		if(!bDraw)
		{
			base.playDealCardSound(iCardIndex, bInstant, bDraw);
		}
		
	}
}
