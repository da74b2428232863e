/*
 * A game-selection menu that survives scene loads, keeps a cash value in PlayerPrefs, wires tab
 * and game buttons to callbacks, and restores the last chosen tab and button from a LastGameLoaded
 * object. Start assigns indices and press callbacks, then two delayed coroutines restore the
 * selection and open the gate for clicks. Clicks arrive as Messenger events. A tab click shows
 * that tab's panel. A game-button click records the tab and button in LastGameLoaded and loads
 * that button's scene. The menu then pushes itself to z 200, hands its root scene name to a
 * BlankGameMenuBehaviour and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class CompilationGameMenuBehaviour : MonoBehaviour
{
    public bool bLoadSeparateScenes = true;

    private bool bDemo = true;

    //the main menu select scene to come back to
    public string RootSceneToLoad = "SuperStar";

    public string UniqueCreditsVariableName = "SuperStar_Credits";

    public UIButton returnToGameButton;

    /// <summary>
    /// The "Cash" label
    /// </summary>
    public SpriteText creditText;

    public GameMenuTab[] Tabs;

    private bool ButtonClicksAccepted = false;

    //flag for loading - to stop multiple entries into the code
    private bool bLoading = false;

    private LastGameLoaded _lastGame;

    private int Cash = 0;

    private int ActivePanel;

    private void Start()
    {
        // Keeping the object alive across Application.LoadLevel lets RemoveGameSelectMenu finish
        // in the loaded scene. The object is destroyed only once a BlankGameMenuBehaviour is found
        // there.
        DontDestroyOnLoad(this.gameObject);
        
        // On the first run the cash is seeded with 10000 and saved. Later runs read the saved
        // value.
        if (PlayerPrefs.HasKey(UniqueCreditsVariableName))
            Cash = PlayerPrefs.GetInt(UniqueCreditsVariableName);
        else
        {
                Cash = 10000;
                PlayerPrefs.SetInt(UniqueCreditsVariableName, Cash);
        }
        
            creditText.Text = Cash.ToString();

        UIStateToggleBtn Btn;

        //you can never be sure that the tab panels are in the right order, so we need to link them together via matching indices
        int iTabInc = -1;

        // Indices follow the order of the Tabs array, not scene order. For example, the third tab
        // gets 2 and its buttons get 0..n-1. MenuTabButtonClicked and MenuButtonClicked read these
        // indices back to index into Tabs.
        foreach (GameMenuTab tab in Tabs)
        {

            int iButtonInc = -1;

            iTabInc++;

            tab.SetIndex(iTabInc);

            // Only tab 0 may start in the Active state, so any other tab found Active is toggled
            // off.
            Btn = tab.GetMyTabButton();

            //make sure that all tabs are in or out - only one can be in at a time!
            if (iTabInc != 0 && Btn != null && Btn.StateName == "Active")
                Btn.ToggleState();

            if (Btn != null)
            {
                //setup tab button
                Btn.scriptWithMethodToInvoke = tab;
                // The tab's TabButtonClicked method runs on press. Tab clicks reach this class
                // through the GameMenuTabButtonClicked message handled by MenuTabButtonClicked.
                Btn.methodToInvoke = "TabButtonClicked";
                Btn.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
            }

            foreach (GameMenuButton button in tab.GetMyButtons())
            {
                iButtonInc++;

                button.SetIndices(iTabInc, iButtonInc);

                Btn = button.GetMyButton();

                Btn.scriptWithMethodToInvoke = button;

                Btn.methodToInvoke = "ButtonClicked";

                Btn.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

                // Every game button starts off. ResetLastGame later marks the remembered one.
                if (Btn.StateName == "Active")
                    Btn.ToggleState();

            }
        }

        returnToGameButton.scriptWithMethodToInvoke = this;

        returnToGameButton.methodToInvoke = "ReturnToGame";

        returnToGameButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;

        // Selection is restored after 0.2 s and clicks are accepted after 0.5 s. ButtonClicked
        // ignores any press before then.
        StartCoroutine(ResetLastGame());

        StartCoroutine(AcceptButtonClicks());
    }
    
        
    
    IEnumerator AcceptButtonClicks()
    {
        //give a period of time before accepting clicks to prevent ghost presses
        yield return new WaitForSeconds(0.5f);
        ButtonClicksAccepted = true;
    }

    IEnumerator ResetLastGame()
    {
        yield return new WaitForSeconds(0.2f);

        // _lastGame is dereferenced right away and is also read by ReturnToGame and ActivatePanel.
        // A lastTab and lastButton of -1 and -1 mean no game has been chosen yet.
        _lastGame = FindObjectOfType(typeof(LastGameLoaded)) as LastGameLoaded;

        //only need to reset if we are coming back from the !unset! state
        if (_lastGame.lastTab == -1 && _lastGame.lastButton == -1)
        {
            // With no previous choice, the menu falls back to tab 0 and its first button.
            SetTabButtons(0);

            ActivatePanel(0);

            SetMenuButtons(0, 0);

            //hide and disable return to game button
            returnToGameButton.controlIsEnabled = false;
            returnToGameButton.Hide(true);

        }
        else
        {

            Debug.Log("Set tab to " + _lastGame.lastTab + " and button " + _lastGame.lastButton);

            // The remembered tab and button are restored. Out-of-range button indices fall back to
            // button 0 in SetMenuButtons.
            SetTabButtons(_lastGame.lastTab);

            ActivatePanel(_lastGame.lastTab);

            SetMenuButtons(_lastGame.lastTab, _lastGame.lastButton);

            //hide and disable return to game button
            returnToGameButton.controlIsEnabled = false;
            returnToGameButton.Hide(true);
        }

    }

    /// <summary>
    /// Toggles to hide the on/off buttons of all tabs excepts the one currently On
    /// </summary>
    /// <param name="On">The one that is currently On</param>
    void ToggleHandsButtons(UIStateToggleBtn On)
    {
        UIStateToggleBtn Btn;

        // Tabs without a tab button are skipped. Every other tab button is switched off, except
        // On, which is switched on if it is Inactive.
        foreach (var tab in Tabs)
        {
            Btn = tab.GetMyTabButton();

            if (Btn == null)
                continue;

            if (Btn != On)
            {
                if (Btn.StateName == "Active")
                    Btn.ToggleState();

            }
            else
            {
                if ( Btn.StateName == "Inactive" )
                    Btn.ToggleState();
            }

        }
    }

    /// <summary>
    /// Marks button iIndex as assigned and all others as not assigned. If iIndex matches no button,
    /// for example -1, or 5 with three buttons, button 0 is assigned instead. A tab with no buttons
    /// changes nothing.
    /// </summary>
    void SetMenuButtons(int iTab, int iIndex)
    {
        GameMenuButton[] buttons;

        GameMenuTab tab = Tabs[iTab];
        buttons = tab.GetMyButtons();

        bool bAssigned = false;

        for (int iInc = 0; iInc < buttons.Length; iInc++)
        {
            if (iInc == iIndex)
            {
                bAssigned = true;
                buttons[iInc].GetMyButton().SetToggleState((int)UITabButtonStates.AssignedToButton);
            }
            else
                buttons[iInc].GetMyButton().SetToggleState((int)UITabButtonStates.NotAssigned);
        }

        if (!bAssigned)
            if (buttons.Length > 0)
                buttons[0].GetMyButton().SetToggleState((int)UITabButtonStates.AssignedToButton);
    }

    void SetTabButtons(int iIndex)
    {
        UIStateToggleBtn Btn;

        int iTabInc = 0;

        foreach (var tab in Tabs)
        {
            Btn = tab.GetMyTabButton();

            if (Btn == null)
            {
                // The counter still advances for tabs without a button, so iTabInc stays equal to
                // the tab's position in Tabs.
                iTabInc++;
                continue;
            }

            if (iTabInc == iIndex)
                Btn.SetToggleState((int)UITabButtonStates.AssignedToButton);
            else
                Btn.SetToggleState((int)UITabButtonStates.NotAssigned);

            iTabInc++;
        }
    }

    void ActivatePanel(int iIndex)
    {
        // ActivePanel records the tab whose buttons ButtonClicked resets.
        ActivePanel = iIndex;

        //make only the panel active
        for (int iInc = 0; iInc < Tabs.Length; iInc++)
        {
            if (iInc == iIndex)
                Tabs[iInc].GetMyPanel().BringIn();
            else
                Tabs[iInc].GetMyPanel().Dismiss();
        }

        //reset button focuses
        if (_lastGame != null && _lastGame.lastTab == iIndex)
            SetMenuButtons(iIndex, _lastGame.lastButton);
        else
            SetMenuButtons(iIndex, 0);
    }


    protected virtual void OnEnable()
    {
        // Listeners added here must match those removed in OnDisable. Otherwise a disabled menu
        // would keep receiving click messages.
        Messenger<GameMenuButton>.AddListener(MessengerMessageType.GameMenuButtonClicked, MenuButtonClicked);
        Messenger<GameMenuTab>.AddListener(MessengerMessageType.GameMenuTabButtonClicked, MenuTabButtonClicked);
    }

    protected virtual void OnDisable()
    {
        Messenger<GameMenuButton>.RemoveListener(MessengerMessageType.GameMenuButtonClicked, MenuButtonClicked);
        Messenger<GameMenuTab>.RemoveListener(MessengerMessageType.GameMenuTabButtonClicked, MenuTabButtonClicked);
    }


    public void MenuTabButtonClicked(GameMenuTab T)
    {
        Debug.Log("Tab Button clicked");

        int i = T.GetIndex();

        TabButtonToggled(i);

    }

    public void TabButtonToggled(int i)
    {
        UIStateToggleBtn Btn = Tabs[i].GetMyTabButton();

        // A tab whose button is missing or in the Disabled state ignores the click.
        if (Btn != null && Btn.StateName != "Disabled")
        {
            AudioManagerBehaviour.PlayButtonClick();
			ToggleHandsButtons(Tabs[i].GetMyTabButton());

            ActivatePanel(i);
        }

    }

    public void MenuButtonClicked(GameMenuButton B)
    {
        ButtonClicked(B.GetTabIndex(), B.GetButtonIndex());
    }

    public void ButtonClicked(int iTab, int iButton)
    {
        if (ButtonClicksAccepted)
        {
            GameMenuButton button = Tabs[iTab].GetMyButtons()[iButton];
            // Only buttons in the active panel are reset, and the clicked button is lit only if it
            // belongs to that panel.
            GameMenuButton[] activeButtons = Tabs[ActivePanel].GetMyButtons();

            foreach (GameMenuButton buttonInActiveGroup in activeButtons) // make sure that all buttons in the group are off
            {
                UIStateToggleBtn uiButton = buttonInActiveGroup.GetMyButton();
                if (uiButton != button.GetMyButton())
                    uiButton.SetToggleState((int)UITabButtonStates.NotAssigned);
                else
                    uiButton.SetToggleState((int)UITabButtonStates.AssignedToButton);//turn on only the one we clicked
            }

            //flag to control looping
            if (!bLoading)
            {

                // The choice is stored in LastGameLoaded before loading, so ResetLastGame and
                // ReturnToGame can restore it. This assumes a LastGameLoaded exists.
                LastGameLoaded lastGame = FindObjectOfType(typeof(LastGameLoaded)) as LastGameLoaded;
                lastGame.lastTab = iTab;
                lastGame.lastButton = iButton;

                AudioManagerBehaviour.StopAll();

                AudioManagerBehaviour.PlayButtonClick();

                // When bLoadSeparateScenes is false, the click only records the choice and stops
                // the audio. No scene is loaded and the menu stays.
                if (bLoadSeparateScenes)
                {
                    bLoading = true;
                    Application.LoadLevel(button.GetLevelToLoad());

                    Debug.Log("Finished Loading");

                    bLoading = false;

                    //Remove the menu
                    StartCoroutine(RemoveGameSelectMenu());
                }
            }
        }

    }

    private void ReturnToGame()
    {

        //only work if game has used the Game Menu already
        if (_lastGame.lastTab == -1 && _lastGame.lastButton == -1)
            return;

        // The indices come from the last ButtonClicked call, so this reloads the same game's
        // scene.
        GameMenuButton button = Tabs[_lastGame.lastTab].GetMyButtons()[_lastGame.lastButton];

        AudioManagerBehaviour.StopAll();

        AudioManagerBehaviour.PlayButtonClick();

        if (bLoadSeparateScenes)
        {
            bLoading = true;
            Application.LoadLevel(button.GetLevelToLoad());

            Debug.Log("Finished Loading");

            bLoading = false;

            //Remove the menu
            StartCoroutine(RemoveGameSelectMenu());
        }
    }

    /// <summary>
    /// Waits a frame, moves the menu to z 200, then waits another frame before looking for the
    /// blank menu. If none is found, the menu stays alive at z 200.
    /// </summary>
    IEnumerator RemoveGameSelectMenu()
    {
        //wait a tick
        yield return null;

        Vector3 pos = transform.position;
        pos.z = 200.0f;
        transform.position = pos;


        //wait a tick
        yield return null;


        BlankGameMenuBehaviour blankGameMenu = FindObjectOfType(typeof(BlankGameMenuBehaviour)) as BlankGameMenuBehaviour;
        if(blankGameMenu != null)
        {
            // BlankGameMenuBehaviour.Open loads this scene name, so opening the in-game menu
            // returns to this selection menu.
            blankGameMenu.RootSceneToLoad = RootSceneToLoad;
            // Applies the speed that BlankGameMenuBehaviour.Open stores through StoreGameSpeed for
            // the same GameType.
            _lastGame.ApplyGameSpeed(blankGameMenu.GameType);
            Destroy(this.gameObject);
        }
        
    }
}
