/*
 * Extends the pay-table screen with a keno page alongside the poker page. The kenoSeePays flag,
 * set by HideKenoSeePays, decides whether BetUp and BetDown step the poker bet column or toggle
 * the displayed keno bet between 5 and 10. HidePaytable switches pages by activating or
 * deactivating game objects. Close restores the poker page through it, and Open hides the keno
 * objects.
 */
using UnityEngine;

public class KenoSeePaysScreen : NewSeePayTableInterfaceBehaviour
{	
	public UIButton NextPageButton;
	public UIButton PrevPageButton;
	
	public GameObject blueBG;
	public UIButton ExitButton;
	public UIButton HelpButton;
	
	public SpriteText kenoTitle;
	public GameObject kenoHeader;
	
	public GameObject kenoBet5;
	public GameObject kenoBet10;
	public GameObject kenoBets;
	
	public SpriteText pokerBetLabel;
	public SpriteText kenoBetLabel;
	public SpriteText totalBetLabel;
	
	private bool kenoSeePays;
	private int kenoBet = 5;
	/// <summary>
	/// Displayed keno bet; the bet buttons only toggle it between 5 and 10, while SetKenoBet can
	/// set it to any nonzero value.
	/// </summary>
	private int showKenoBet = 5;
	
	protected override void OnEnable()
	{
		base.OnEnable();
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoSetBet, SetKenoBet);
	}
	
	protected override void OnDisable()
	{
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoSetBet, SetKenoBet);
		base.OnDisable();
	}
	
	protected override void Open(float f)
	{
		base.Open(f);
		
		HideKenoSeePays(true);
		
		PrevPageButton.Hide(true);
		PrevPageButton.controlIsEnabled = false;
		NextPageButton.Hide(false);
		NextPageButton.controlIsEnabled = true;
		
	}
	
	protected override void Close()
	{
		// reset back to poker page
		HidePaytable(false);
		
		base.Close();
	}
	
	protected override void BetUp()
	{
		if (kenoSeePays)
		{
			AudioManagerBehaviour.PlayButtonClick();
			
			// Only 5 becomes 10; any other value stays, but the labels are still rewritten. The
			// total is maximum bet per hand times hands plus the keno bet: 5 per hand over 3 hands
			// with 10 gives 25.
			if (showKenoBet == 5)
			{
				showKenoBet = 10;
				kenoBet10.active = true;
				kenoBet5.active = false;
			}
			
			BetUpButton.Hide(true);
			BetDownButton.Hide(false);
			kenoBetLabel.Text = showKenoBet.ToString();
			totalBetLabel.Text = (BettingSystem.GetInstance().GetMaximumBetPerHand( false ) * BettingSystem.GetInstance().GetNumberOfHandsAvailable() + showKenoBet).ToString();
			return;
		}
		
		// Steps within the real columns move the red highlight. Past them the highlight stays put
		// and PopulateNumbers reloads values with an offset: NumColumns 5 and iBet 4 calls it with
		// 1 before iBet becomes 5.
		if (iBet < NumColumns - 1)
        {
			AudioManagerBehaviour.PlayButtonClick();
            RedColumns[iBet].Hide(true);
            iBet++;
            RedColumns[iBet].Hide(false);
			if (bNewLineInBetText) 
			{BetLabel.Text = "Bet\n" + (iBet + 1);} 
			else {BetLabel.Text = "Bet " + (iBet + 1);}
        }
		else if (iBet < NumVirtualColumns - 1)
        {
            PopulateNumbers(CurrentPT, iBet - NumColumns + 2);
			AudioManagerBehaviour.PlayButtonClick();
            iBet++;
			if (bNewLineInBetText) 
			{BetLabel.Text = "Bet\n" + (iBet + 1);} 
			else {BetLabel.Text = "Bet " + (iBet + 1);}
        }
		
        if (iBet == NumVirtualColumns - 1)
        {
			BetUpButton.Hide(true);
        }
        // Reaching 1 means the first step up just happened, so BetDown reappears.
        if (iBet == 1)
        {
			BetDownButton.Hide(false);
        }
    }
    protected override void BetDown()
	{
		if (kenoSeePays)
		{
			AudioManagerBehaviour.PlayButtonClick();
			if (showKenoBet == 10)
			{
				showKenoBet = 5;
				kenoBet5.active = true;
				kenoBet10.active = false;
			}
			
			BetUpButton.Hide(false);
			BetDownButton.Hide(true);
			kenoBetLabel.Text = showKenoBet.ToString();
			totalBetLabel.Text = (BettingSystem.GetInstance().GetMaximumBetPerHand( false ) * BettingSystem.GetInstance().GetNumberOfHandsAvailable() + showKenoBet).ToString();
			
			return;
		}
		
        if (iBet > 0)
        {
            // Mirrors BetUp: at iBet 5 with NumColumns 5 the virtual branch loads offset 0 and
            // iBet drops to 4, back in the highlighted range.
            if (iBet < NumColumns)
            {
				AudioManagerBehaviour.PlayButtonClick();
                RedColumns[iBet].Hide(true);
                iBet--;
                RedColumns[iBet].Hide(false);
				if (bNewLineInBetText) 
				{BetLabel.Text = "Bet\n" + (iBet + 1);} 
				else {BetLabel.Text = "Bet " + (iBet + 1);}
            }
            else
            {
                PopulateNumbers(CurrentPT, iBet - NumColumns);
				AudioManagerBehaviour.PlayButtonClick();
                iBet--;
				if (bNewLineInBetText) 
				{BetLabel.Text = "Bet\n" + (iBet + 1);} 
				else {BetLabel.Text = "Bet " + (iBet + 1);}
            }
        }
        if (iBet == 0)
        {
			BetDownButton.Hide(true);
        }
		BetUpButton.Hide(false);
    }
	
	//if false shows poker paytables
	private void HidePaytable(bool b)
	{
		if(b)
		{
			this.SeePayTableInterface.SetActiveRecursively(false);
			this.SeePayTableInterface.active = true;
			
			blueBG.active = true;
			this.BetUpButton.gameObject.active = true;
			this.BetDownButton.gameObject.active = true;
			this.NextPageButton.gameObject.active = true;
			this.PrevPageButton.gameObject.active = true;
			this.HelpButton.gameObject.active = true;
			this.ExitButton.gameObject.active = true;
			
			
			
			HideKenoSeePays(false);
			
		}
		
		else
		{
			
			SeePayTableInterface.SetActiveRecursively(true);
			HideKenoSeePays(true);
			
			// Restores the bet buttons that the keno page toggled, using the same ends as BetUp
			// and BetDown: 0 is lowest and NumVirtualColumns - 1 is highest.
			if (iBet == 0)
    		{
				BetUpButton.Hide(false);
				BetDownButton.Hide(true);
			}
			
	        else if (iBet == NumVirtualColumns - 1)
	        {
				BetUpButton.Hide(true);
				BetDownButton.Hide(false);
	        }
			
			else
			{
				BetUpButton.Hide(false);
				BetDownButton.Hide(false);
	        }
			
			kenoTitle.gameObject.active = true;
			kenoTitle.Text = "POKER PAYS";
		}	
	}
	
	private void HideKenoSeePays(bool b)
	{
		// BetUp and BetDown branch on this flag.
		kenoSeePays = !b;
		
		if(b)
		{
			kenoBet5.active = false;
			kenoBet10.active = false;
			kenoHeader.active = false;
			kenoBets.SetActiveRecursively(false);
		}
		
		else
		{
			kenoBets.SetActiveRecursively(true);
			// The bet buttons follow the 5/10 toggle: at 5 only BetUp shows, otherwise only
			// BetDown.
			if (showKenoBet == 5)
			{
				kenoBet5.active = true;
				kenoBet10.active = false;
				BetUpButton.Hide(false);
				BetDownButton.Hide(true);
			}
			
			else
			{
				kenoBet10.active = true;
				kenoBet5.active = false;
				BetDownButton.Hide(false);
				BetUpButton.Hide(true);
			}
			
			kenoBetLabel.Text = showKenoBet.ToString();
			totalBetLabel.Text = (BettingSystem.GetInstance().GetMaximumBetPerHand( false ) * BettingSystem.GetInstance().GetNumberOfHandsAvailable() + showKenoBet).ToString();
			
			kenoHeader.active = true;
			kenoTitle.gameObject.active = true;
			kenoTitle.Text = "KENO PAYS AND POKER MULTIPLIERS";
		}
	}
	
	private void SetKenoBet(int bet)
	{
		// A zero bet resets the shown value to 5, so the keno page never displays a zero keno
		// stake.
		if (bet == 0)
		{
			kenoBet = 5;
			showKenoBet = 5;
			
			return;
		}
		
		kenoBet = bet;
		showKenoBet = bet;
	}
	
	private void NextPage()
	{

		AudioManagerBehaviour.PlayButtonClick();
		// Shows the keno page and leaves Prev as the only navigation button; PrevPage reverses
		// this.
		HidePaytable(true);
		
		NextPageButton.Hide(true);
		NextPageButton.controlIsEnabled = false;
		
		PrevPageButton.Hide(false);
		PrevPageButton.controlIsEnabled = true;

	}
	
	private void PrevPage()
	{
		AudioManagerBehaviour.PlayButtonClick();
		HidePaytable(false);
		
		PrevPageButton.Hide(true);
		PrevPageButton.controlIsEnabled = false;
		
		NextPageButton.Hide(false);
		NextPageButton.controlIsEnabled = true;
	}
}
