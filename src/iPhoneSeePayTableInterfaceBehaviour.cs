/*
 * Pay-table screen that disables credit pay while open and shows a game family name. While
 * enabled, it listens for ViewPayTable and maps the table's game type to a display name. Types not
 * listed in the switch leave the previous text in place. Text widths are scaled to a 1024-pixel
 * reference width.
 */
using UnityEngine;

public class iPhoneSeePayTableInterfaceBehaviour : NewSeePayTableInterfaceBehaviour 
{
	public	SpriteText				gameFamily;
	private	float					iPhone5WidthModifier = 1.05f;
	
	override protected void			Open(float f)
	{
		base.Open(f);
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.DisableCreditPay, 0f);
	}
	
	override protected void			Close()
	{
		base.Close();
		PublicMessenger<float>.Broadcast(PublicMessengerMessageType.EnableCreditPay, 0f);
	}
	
	override protected void			OnEnable()
	{
		base.OnEnable();
		// Subscribing here and unsubscribing in OnDisable means a disabled screen receives no
		// pay-table updates.
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, SetPayTable);
	}
	
	override protected void			OnDisable()
	{
		base.OnDisable();
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, SetPayTable);
	}
	
	override protected float	GetScreenWidth(SpriteText Label, string Text)
	{
		float	width;
		width =  Label.GetScreenWidth(Text);
		// Converts screen pixels to a 1024-wide reference. Example: a 200-pixel label on a
		// 2048-wide screen gives 200 × 1024 / 2048 = 100.
		return(width * (1024f/Screen.width));
	}
	
	protected	void	SetPayTable(PayTableBehaviour P)
	{
		// Without a gameFamily label the message is ignored.
		if(gameFamily == null)
			return;
		
		PublicConstants.GameType	gametype = P.GetGameType();
		switch(gametype)
		{
			case PublicConstants.GameType.Deuces:				gameFamily.Text = "Deuces Wild"; break;
			case PublicConstants.GameType.DeucesWildBonus:		gameFamily.Text = "Deuces Wild Bonus"; break;
			
			case PublicConstants.GameType.Jacks:				gameFamily.Text = "Jacks or Better"; break;
			case PublicConstants.GameType.DoubleBonus:			gameFamily.Text = "Double Bonus"; break;
			case PublicConstants.GameType.DoubleDoubleBonus:	gameFamily.Text = "Double Double Bonus"; break;
			case PublicConstants.GameType.TripleDoubleBonus:	gameFamily.Text = "Triple Double Bonus"; break; 
			
			case PublicConstants.GameType.Bonus:				gameFamily.Text = "Bonus Poker"; break;
			case PublicConstants.GameType.BonusDeluxe:			gameFamily.Text = "Bonus Deluxe"; break;
			
			case PublicConstants.GameType.TripleBonus:			gameFamily.Text = "Triple Bonus"; break;
		}
	}
}
