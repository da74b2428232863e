/*
 * A game menu that runs the unlock check and resets a flashing touch label each time it opens. On
 * each update while Open is set, the label switches visibility whenever its timer passes one
 * second.
 */
using UnityEngine;

public class MenuBehaviour3510 : GameMenuBehaviour 
{
	private const float TouchLabelFlashDuration = 1f;
	private float TouchLabelFlashTime = 0;

	private bool Open = false;
	private bool bTouchLabelFlashState = true;

	public SpriteText TouchLabel;
	
	protected override void OnOpen()
	{
		CheckUnlocked();
		
		this.TouchLabelFlashTime = 0;
		this.bTouchLabelFlashState = true;
	}
	
	protected override void ExtendedUpdate()
	{
		if ( this.Open )
		{
			this.TouchLabelFlashTime += Time.deltaTime;
			
			// The timer goes back to 0 rather than having one second subtracted, so each flash
			// phase lasts slightly over a second.
			if (this.TouchLabelFlashTime > TouchLabelFlashDuration)
			{
				this.TouchLabelFlashTime = 0;
				
				this.bTouchLabelFlashState = !this.bTouchLabelFlashState;
				this.TouchLabel.Hide(!this.bTouchLabelFlashState);
			}
		}
	}
}
