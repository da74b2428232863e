/*
 * Opening the panel pauses the game state manager before bringing it in. Exiting plays a click,
 * unpauses, then dismisses it. Start wires the exit button and hides the panel, and the listener
 * added in OnEnable opens the panel on the help message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
 //This class accepts a message to open itself, and supplies an exit button to close itself, as well as a description textbox to populate in code with the description text.

public abstract class PayTableHelpInterfaceBehaviour : MonoBehaviour
{

    public UIButton ExitButton;
    public SpriteText DescriptionLabel;

    public UIPanel Panel;

    public void ExitHelp()
    {
        AudioManagerBehaviour.PlayButtonClick();
        GameStateManagerBehaviour.Unpause();
        Close();
    }

    /// <summary>
    /// The float is ignored and only matches the Messenger&lt;float&gt; callback signature.
    /// </summary>
    public void OpenMe(float f)
    {
        GameStateManagerBehaviour.Pause();
        Open();
    }


    public void Open()
    {
        SetOpen(true);
    }

    public void Close()
    {
        SetOpen(false);
    }

    private void SetOpen(bool b)
    {
        if (b)
        {
            Panel.BringIn();
        }
        else
        {
            Panel.Dismiss();
        }
    }

	// Use this for initialization
	void Start () {
        // The button finds ExitHelp by name, so renaming that method disconnects the exit button.
        ExitButton.scriptWithMethodToInvoke = this;
        ExitButton.methodToInvoke = "ExitHelp";
        ExitButton.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
        StartCoroutine(SetLabel());
        Close();        
	}

    IEnumerator SetLabel()
    {
        // Waits one frame, so the subclass text is set after Start has run.
        yield return 1;
        string LText = GetDescriptionText();
        DescriptionLabel.Text = LText;
    }

    /// <summary>
    /// Subclasses override this to supply the label text.
    /// </summary>
    protected virtual string GetDescriptionText()
    {
        string s = "Subclass PayTableHelpInterface, override the GetDescriptionText method to return the string you actually want to see here, and you won't have this generic text displaying on your PayTableHelp screen.";
        return s;
    }

    void OnEnable()
    {
        Messenger<float>.AddListener(MessengerMessageType.OpenPayTableHelpInterface, OpenMe);
    }

    void OnDisable()
    {
        Messenger<float>.RemoveListener(MessengerMessageType.OpenPayTableHelpInterface, OpenMe);
    }
}
