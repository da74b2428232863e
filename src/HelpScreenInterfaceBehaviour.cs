/*
 * Runs a paged help overlay. An OpenHelpInterface message resets it to page zero and can pause the
 * game, and buttons wired in Start step between pages, jump to the pay table or close it. Pages
 * are shown and dismissed one at a time by index, and iPage also selects which exit button
 * flashes. While the overlay is open, Update alternates each page's exit button with its blank
 * twin on a fixed interval.
 */
using UnityEngine;

public class HelpScreenInterfaceBehaviour : MonoBehaviour {
    public UIPanel[] Pages;
    public UIButton[] NextButtons;
    public UIButton[] PreviousButtons;
    public UIButton[] ExitHelpButtons;
    public UIButton[] BlankExitHelpButtons;
    public UIButton[] PaytableButtons;
    public bool bPauseOnOpening;
    public bool bResumeOnClosing;
    /// <summary>
    /// Index into Pages, and while flashing also into ExitHelpButtons and BlankExitHelpButtons.
    /// </summary>
    private int iPage = 0;
    float fNextFlashInterval;
    bool bFlashExitButton = true;
    float fHelpFlashInterval = 0.8f;
    protected bool bIsOpen = false;

    void Awake(){
    	// With no blank buttons there is nothing to swap with, so flashing is turned off.
    	if(BlankExitHelpButtons.Length == 0){
    		bFlashExitButton = false;
    	}
    }

    protected virtual void OnEnable()
    {
        Messenger<float>.AddListener(MessengerMessageType.OpenHelpInterface, Open);
    }

    protected virtual void OnDisable()
    {
        Messenger<float>.RemoveListener(MessengerMessageType.OpenHelpInterface, Open);
    }

    protected virtual void Open(float f)
    {
        // The first flash toggle comes one interval after opening: if help opens at 10.0 s, the
        // toggle happens after 10.8 s.
        fNextFlashInterval = Time.time + fHelpFlashInterval;
        bIsOpen = true;
        iPage = 0;
        ShowPage(iPage);

        if (bPauseOnOpening)
        {
            GameStateManagerBehaviour.Pause();
        }
    }

    private void NextPage()
    {
        // On the last page the press does nothing, not even the click sound.
        if (iPage < Pages.Length - 1)
        {
            AudioManagerBehaviour.PlayButtonClick();
            HidePage(iPage);
            iPage++;
            ShowPage(iPage);
        }
    }

    private void PreviousPage()
    {
        if (iPage > 0)
        {
            AudioManagerBehaviour.PlayButtonClick();
            HidePage(iPage);
            iPage--;
            ShowPage(iPage);
        }
    }


    private void HidePage(int iP)
    {
        Pages[iP].Dismiss();
    }

    private void ShowPage(int iP)
    {
        Pages[iP].BringIn();
    }

    protected virtual void ExitHelp()
    {
    	bIsOpen = false;
        AudioManagerBehaviour.PlayButtonClick();
        HideAllPages();
        // Unpauses when either flag is set, so a pause made on opening is always undone on exit.
        if (bPauseOnOpening || bResumeOnClosing)
        {
            GameStateManagerBehaviour.Unpause();
        }
    }

    protected void HideAllPages()
    {
        foreach (UIPanel Page in Pages)
        {
            Page.Dismiss();
        }
    }

    // Use this for initialization
    void Start()
    {
        bIsOpen = false;
        SetupButtons();
        HideAllPages();
    }

    /// <summary>
    /// The buttons call back by method name, so renaming NextPage, PreviousPage, Paytable or
    /// ExitHelp breaks them. Null slots in the arrays are skipped.
    /// </summary>
    void SetupButtons()
    {
        foreach (UIButton NextButton in NextButtons)
        {
            if (NextButton != null)
            {
                NextButton.scriptWithMethodToInvoke = this;
                NextButton.methodToInvoke = "NextPage";
                NextButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            }
        }

        foreach (UIButton PreviousButton in PreviousButtons)
        {
            if (PreviousButton != null)
            {
                PreviousButton.scriptWithMethodToInvoke = this;
                PreviousButton.methodToInvoke = "PreviousPage";
                PreviousButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            }
        }

        foreach (UIButton PaytableButton in PaytableButtons)
        {
            if (PaytableButton != null)
            {
                PaytableButton.scriptWithMethodToInvoke = this;
                PaytableButton.methodToInvoke = "Paytable";
                PaytableButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            }
        }

        foreach (UIButton ExitHelpButton in ExitHelpButtons)
        {
            if (ExitHelpButton != null)
            {
                ExitHelpButton.scriptWithMethodToInvoke = this;
                ExitHelpButton.methodToInvoke = "ExitHelp";
                ExitHelpButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            }
        }
    }

    private void Paytable()
	{
		// Closes help first, unpausing if configured, then asks the pay table screen to open.
		ExitHelp();
		Messenger<float>.Broadcast(MessengerMessageType.OpenSeePayTableInterface, 0.0f);
	}

    void Update()
    {
    	if(!bIsOpen){
    		return;
    	}
		// Each toggle swaps the pair: if the exit button is hidden it is shown and the blank is
		// hidden, and the other way round. ExitHelpButtons and BlankExitHelpButtons need an entry
		// for every page index reached.
		if(bFlashExitButton && Time.time > fNextFlashInterval)
		{
			if(ExitHelpButtons[iPage].IsHidden())
			{
				BlankExitHelpButtons[iPage].Hide( true );
				ExitHelpButtons[iPage].Hide( false );
			}
			else
			{
				BlankExitHelpButtons[iPage].Hide( false );
				ExitHelpButtons[iPage].Hide( true );
			}
			fNextFlashInterval = Time.time + fHelpFlashInterval;
		}
    }

}
