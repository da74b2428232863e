/*
 * Flashes the touch label while the menu is open: OnOpen runs the unlock check and restarts the
 * flash, and each ExtendedUpdate adds frame time and flips the label's visibility whenever more
 * than a second has built up.
 */
using UnityEngine;


public class MenuBehaviourVP100 : GameMenuBehaviour
{
	public SpriteText TouchLabel;
	
	private const float TouchLabelFlashDuration = 1.0f;
	private float TouchLabelFlashTime;
	private bool bTouchLabelFlashState = true;
	
	
	private bool Open;
	
	
	
	protected override void OnOpen()
	{
		CheckUnlocked();
		
		TouchLabelFlashTime = 0.0f;
		bTouchLabelFlashState = true;
		
		Open = true;
	}
	
	
	
	protected override void ExtendedUpdate()
	{
		if(Open)
		{
			TouchLabelFlashTime += Time.deltaTime;
			if(TouchLabelFlashTime > TouchLabelFlashDuration)
			{
				TouchLabelFlashTime = 0.0f;
				
				bTouchLabelFlashState = !bTouchLabelFlashState;
				TouchLabel.Hide(!bTouchLabelFlashState);
			}
		}
	}
}
