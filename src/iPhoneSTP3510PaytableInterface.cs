/*
 * Lays out the paytable overlay according to whether listener reports a purchase. OnStart shows
 * and enables the options button, routes taps on the hidden invisible button to
 * invisibleButtonListener, hides the credit and paytable buttons and stores Credits100Button's
 * material color in CreditButtonColor. Unpurchased copies then move the see-pays button aside,
 * hide the menu and start setupCallBacks; purchased copies hide the ad buttons and background
 * instead. Close, Options and CreditsButtonHit run the base first and then hide the background
 * again when purchased.
 */
using UnityEngine;
using P31;
using P31.Net;


public class iPhoneSTP3510PaytableInterface : iPhone3510PaytableInterface
{
			
					
	protected override void OnStart()
	{
						OptionsButton.Hide(false);
						OptionsButton.controlIsEnabled = true;
			
						invisibleButton.Hide(true);
						invisibleButton.scriptWithMethodToInvoke = this;
						invisibleButton.methodToInvoke = "invisibleButtonListener";
						invisibleButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

						HideCreditsButtons();
						HidePaytableButtons();
 		
						CreditButtonColor = Credits100Button.gameObject.renderer.material.GetColor("_Color");
 		
						if(!listener.isPurchased() )
						{
								//Hide Credits and See Paytables Button
								if(SeePaysHelpButton != null)
								{
										// Moves the button 600 units along x rather than hiding
										// it; both branches lower it by 12.
										SeePaysHelpButton.transform.position = new Vector3( SeePaysHelpButton.transform.position.x + 600,  SeePaysHelpButton.transform.position.y -12, SeePaysHelpButton.transform.position.z);
								}
								
								hideMenu();
								StartCoroutine(setupCallBacks());
						}
						else
						{
								CreditsButtonAds.Hide(true);
								OptionsButtonAds.Hide(true);
								background.Hide(true);
				
								SeePaysHelpButton.transform.position = new Vector3( SeePaysHelpButton.transform.position.x,  SeePaysHelpButton.transform.position.y -12, SeePaysHelpButton.transform.position.z + 50);
						}
		
	}
	
	protected override void Close ()
	{
			base.Close();
			
			if(listener.isPurchased())
			{
					background.Hide(true);	
			}
	}
	
	protected override void Options ()
	{
			base.Options();
			if(listener.isPurchased())
			{
					background.Hide(true);
			}
	}
	
	protected override void CreditsButtonHit ()
	{
			base.CreditsButtonHit();
			if(listener.isPurchased())
			{
					background.Hide(true);
			}
	}

}
