/*
 * Runs a stop light that judges the player's held cards before a draw is allowed to proceed.
 * CheckScenario receives each scenario and decides from the unlock status, the enabled flag and
 * the pay table's game type whether to check it. If it doesn't check, it broadcasts ReallyDraw at
 * once. Verify attaches callbacks and broadcasts VerifyStopLightScenario; the verdict comes back
 * through CheckComplete, which shows Green, Yellow or Red. After Yellow or Red, CheckInsistence
 * lets the draw through if the player repeats the same holds, and otherwise either draws anyway or
 * broadcasts StopLightPreventsDraw. All input arrives through messenger listeners added in
 * OnEnable, and every Interface call is guarded against a null Interface.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StopLightBehaviour : MonoBehaviour {

	/// <summary>
	/// Each state maps to lights on the Interface. SetState hides the previous state's lights
	/// before showing the new one's.
	/// </summary>
	public enum StopLightState
	{
		None,
        Off,
        On,
        Green,
        Yellow,
        Red,     
	}

	public StopLightInterfaceBehaviour Interface;
    public InAppPurchasingBehaviour.GamePurchaseType GameType;
	
	/// <summary>
	/// Interface slot for the next mini card. OnCardDealt cycles it through 0 to 4.
	/// </summary>
	private int NextDealtCard = 0;
	/// <summary>
	/// The player's own on/off choice, set by the On and Off buttons. It is separate from
	/// bStopLightEnabled, which the Enable and Disable messages control.
	/// </summary>
	private bool bStopLightOn = true;
	private bool bStopLightEnabled = false;
    /// <summary>
    /// Set in Awake from the purchase state, and set again by a GamePurchased message for this
    /// GameType.
    /// </summary>
    private bool bUnlocked = false;
    
    /// <summary>
    /// When false, a Yellow or Red verdict plays the miss sound but still draws. CheckScenario
    /// recomputes it for each scenario.
    /// </summary>
    private bool StopOnNonGreen = true;
	
    private StopLightState CurrentState;

    /// <summary>
    /// Counts Verify calls since the last ResetStopLightAttempts or since a draw allowed by
    /// insisting.
    /// </summary>
    private int InsistValue = 0;
    /// <summary>
    /// Holds from the previous and the current verification. CheckInsistence compares them to
    /// detect a repeated choice.
    /// </summary>
    private bool[] LastHolds;
    private bool[] CurrentHolds;
    
    /// <summary>
    /// Set from Enable's argument and copied into each scenario by CheckScenario.
    /// </summary>
    private bool bUseBonusPaytable = true;
    public bool bOnByDefault = false;

    protected bool bZoomedIn = false;
    
	void OnEnable()
	{
		Messenger<bool>.AddListener(MessengerMessageType.EnableStopLight, Enable);
		Messenger<float>.AddListener(MessengerMessageType.DisableStopLight, Disable);
		Messenger<StopLightScenario>.AddListener(MessengerMessageType.CheckStopLightScenario, CheckScenario);
		Messenger<float>.AddListener(MessengerMessageType.HideStopLight, HideLights);
		Messenger<Card>.AddListener(MessengerMessageType.DealMiniCard, OnCardDealt);
		Messenger<int>.AddListener(MessengerMessageType.DisplayStopLightHandsPlayed, DisplayHandsPlayed);
		Messenger<int>.AddListener(MessengerMessageType.DisplayStopLightHandsCorrect, DisplayHandsCorrect);
		Messenger<int>.AddListener(MessengerMessageType.DisplayStopLightCorrectPercentage, DisplayPercentageCorrect);
        Messenger<float>.AddListener(MessengerMessageType.ResetStopLightAttempts, DrawBegins);
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
        Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomIn, ZoomedIn);
        Messenger<bool>.AddListener(MessengerMessageType.PPCameraZoomOut, ZoomedOut);
    }

	void OnDisable()
	{
		Messenger<bool>.RemoveListener(MessengerMessageType.EnableStopLight, Enable);
		Messenger<float>.RemoveListener(MessengerMessageType.DisableStopLight, Disable);
		Messenger<StopLightScenario>.RemoveListener(MessengerMessageType.CheckStopLightScenario, CheckScenario);
		Messenger<float>.RemoveListener(MessengerMessageType.HideStopLight, HideLights);
		Messenger<Card>.RemoveListener(MessengerMessageType.DealMiniCard, OnCardDealt);
        Messenger<int>.RemoveListener(MessengerMessageType.DisplayStopLightHandsPlayed, DisplayHandsPlayed);
        Messenger<int>.RemoveListener(MessengerMessageType.DisplayStopLightHandsCorrect, DisplayHandsCorrect);
        Messenger<int>.RemoveListener(MessengerMessageType.DisplayStopLightCorrectPercentage, DisplayPercentageCorrect);
        Messenger<float>.RemoveListener(MessengerMessageType.ResetStopLightAttempts, DrawBegins);
        PublicMessenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(PublicMessengerMessageType.GamePurchased, OnGamePurchased);
        Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomIn, ZoomedIn);
        Messenger<bool>.RemoveListener(MessengerMessageType.PPCameraZoomOut, ZoomedOut);
    }

    void ZoomedIn(bool b)
    {
        bZoomedIn = true;
    }

    void ZoomedOut(bool b)
    {
        bZoomedIn = false;
    }

    void OnGamePurchased(InAppPurchasingBehaviour.GamePurchaseType Game)
    {
        Debug.Log("Trying to unlock game " + Game);
        if(Game == GameType)
        {
            Debug.Log("StopLight Unlocked In-Game");
            bUnlocked = true;
        }
    }

    void DrawBegins(float f)
    {
        InsistValue = 0;
    }

	void DisplayHandsPlayed(int i)
	{
		if(Interface != null)
		{
			Interface.SetHandsPlayed(i.ToString());
		}
	}

	void DisplayHandsCorrect(int i)
	{
		if(Interface != null)
		{
			Interface.SetHandsCorrect(i.ToString());
		}
	}
	
	void DisplayPercentageCorrect(int i)
	{
		if(Interface != null)
		{
			Interface.SetPercentageCorrect(i.ToString());
		}
	}
	
	/// <summary>
	/// The slot index wraps after 4. For example, the sixth card dealt goes back to slot 0.
	/// </summary>
	void OnCardDealt(Card C)
	{
		if(Interface != null)
		{
			Interface.CardDealt(NextDealtCard, C);
		}
		
		NextDealtCard++;
		
		if(NextDealtCard > 4)
		{
			NextDealtCard = 0;
		}
	}
	
	/// <summary>
	/// Returns to the plain On state only when the light is both enabled and switched on.
	/// </summary>
	void HideLights(float f)
	{
		if(IsStopLightEnabled() && bStopLightOn)
		{
			SetState(StopLightState.On);
			
			if(Interface != null)
			{
				Interface.HideLights();
			}
		}
	}

    void DebugCurrentHolds(bool[] Holds)
    {
    }

	/// <summary>
	/// InsistValue is incremented and the holds are recorded before the broadcast, so
	/// CheckInsistence sees this attempt when the verdict comes back. The callbacks route the
	/// verifier's answers to CheckComplete, SetBestHolds and ShowBestHolds.
	/// </summary>
	void Verify(StopLightScenario S)
	{   
        InsistValue++;

        LastHolds = CurrentHolds;
        CurrentHolds = S.GetCardsHeld();
        
		S.SetStopLightOn(bStopLightOn);
		
		S.SetReturnCallback(CheckComplete);
		S.SetHoldsCallback(SetBestHolds);
		S.SetShowHoldsCallback(ShowBestHolds);
		
        Messenger<StopLightScenario>.Broadcast(MessengerMessageType.VerifyStopLightScenario, S);
	}
	
	/// <summary>
	/// When unlocked, the scenario is verified if the light is enabled and drawn otherwise. When
	/// locked, it is verified only for BonusDeluxe or when bOnByDefault is set, and then with
	/// StopOnNonGreen false so a miss never blocks the draw. Any other case draws immediately.
	/// </summary>
	protected virtual void CheckScenario(StopLightScenario S)
	{
        Debug.Log("CheckScenario");

        S.SetUseBonus(bUseBonusPaytable);
        // While the camera is zoomed in, a miss doesn't block the draw.
        StopOnNonGreen = !bZoomedIn;

        if (bUnlocked)
        {
            if (IsStopLightEnabled())
            {
                Verify(S);
            }
            else
            {
                Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            }
        }
        else
        {
            Debug.Log("Not Unlocked");
            if (GameStateManagerBehaviour.GetPayTable().GetGameType() == PublicConstants.GameType.BonusDeluxe || bOnByDefault)
            {
                if (IsStopLightEnabled())
                {
                    StopOnNonGreen = false;
                    Verify(S);
                }
                else
                {
                    Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
                }
            }
            else
            {
                Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            }
        }
	}

	/// <summary>
	/// Best holds are shown only when a miss would actually stop the draw.
	/// </summary>
	void ShowBestHolds(bool[] BestHolds)
	{
		if(bStopLightOn && StopOnNonGreen && Interface != null)
		{
			Interface.ShowBestHolds(BestHolds);
		}
	}

	void SetBestHolds(bool[] BestHolds)
	{
        Debug.Log("Best Holds:");

        for (int i = 0; i < BestHolds.Length; i++)
        {
            Debug.Log(i + ":" + BestHolds[i]);
        }
	}

	/// <summary>
	/// A result of 1 is Green and draws, 2 is Yellow, and any other value is Red. Yellow and Red go
	/// on to CheckInsistence. With the light switched off, every result draws without changing the
	/// light.
	/// </summary>
	void CheckComplete(int iResult)
	{
		switch(iResult)
		{
		default:
            if (bStopLightOn)
            {
                SetState(StopLightState.Red);
                Debug.Log("Red!");
                
                CheckInsistence();
            }
            else
            {
                Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            }
			break;
		case(1):
            if(bStopLightOn)
            {
                SetState(StopLightState.Green);
                Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            }
            else
            {
                Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            }
            break;
		case(2):
            if(bStopLightOn)
            {
                SetState(StopLightState.Yellow);
                
                CheckInsistence();
            }
            else
            {
                Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            }
			break;
		}
	}

    /// <summary>
    /// Compares the arrays index by index over a's length, so b must be at least as long as a.
    /// </summary>
    bool HoldsMatch(bool[] a, bool[] b)
    {
        for (int i = 0; i < a.Length; i++)
        {
            if (a[i] != b[i])
            {
                return false;
            }
        }

        return true;
    }
    
    /// <summary>
    /// Example: the first attempt holds cards 0 and 2 and gets Yellow, leaving InsistValue at 1, so
    /// the draw is blocked. A second attempt with the same holds raises InsistValue to 2 with
    /// matching holds, so the draw goes ahead and the count resets. If the holds change, the check
    /// misses again.
    /// </summary>
    void CheckInsistence()
    {
        if(InsistValue > 1 && LastHolds != null && CurrentHolds != null && HoldsMatch(LastHolds, CurrentHolds))
        {
            Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            InsistValue = 0;
        }
        else
        {
            AudioManagerBehaviour.PlayMissSound();

            if(!StopOnNonGreen)
            {
                Debug.Log("Continuing Anyway");
                Messenger<float>.Broadcast(MessengerMessageType.ReallyDraw, 0);
            }
            else
            {
                PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.StopLightPreventsDraw, true);
            }
        }
    }
	
	/// <summary>
	/// Turns the light on only if the player hasn't switched it off.
	/// </summary>
	void Enable(bool bBonusEnabled)
	{
        bStopLightEnabled = true;

        bUseBonusPaytable = bBonusEnabled;
        
		if(bStopLightOn)
		{
			SwitchOn();
		}
	}	
	
	/// <summary>
	/// Disabling also turns the light off and shows the card backs.
	/// </summary>
	void Disable(float f)
	{
		bStopLightEnabled = false;
		SwitchOff();
	}

    void SwitchOn()
    {
        SetState(StopLightState.On);
    }

    void SwitchOff()
    {
        SetState(StopLightState.Off);
		
		if(Interface != null)
		{
			Interface.ShowBacks();
		}
    }

    /// <summary>
    /// If Interface is null, the On and Off buttons never reach this component.
    /// </summary>
    public virtual void Awake()
    {
        if (Interface != null)
        {
            Interface.SetOnButtonClickedCallback(OnButtonClicked);
            Interface.SetOffButtonClickedCallback(OffButtonClicked);
        }

        bUnlocked = InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(GameType);
    }
	
	// Use this for initialization
	public virtual void Start () 
    {
		StartCoroutine(AnnounceGameType());
	}
	
	/// <summary>
	/// Waiting one frame lets other components finish their own setup before the light is set to
	/// Off and the game type is announced.
	/// </summary>
	IEnumerator AnnounceGameType()
	{
		//Wait a frame for everything to set up
		yield return 1;
		
        SetState(StopLightState.Off);

		if(Interface != null)
		{
			Interface.AnnounceGameType();
		}
	}

	/// <summary>
	/// The old state's lights are hidden before CurrentState changes, because HideCurrentStopLight
	/// reads CurrentState. Entering On also asks for fresh stats.
	/// </summary>
	public void SetState(StopLightState NewState)
	{
		HideCurrentStopLight();
        CurrentState = NewState;

        if(CurrentState == StopLightState.On)
        {
            Messenger<float>.Broadcast(MessengerMessageType.RequestStopLightStats, 0);
        }
        
        ShowCurrentStopLight();
	}

	void HideCurrentStopLight()
	{
		if(Interface != null)
		{
			Interface.SetCurrentStopLightHidden(CurrentState, true);
		}
	}

    void ShowCurrentStopLight()
    {
		if(Interface != null)
		{
			Interface.SetCurrentStopLightHidden(CurrentState, false);
		}
    }

    /// <summary>
    /// The on flag is set even while the light is disabled, so a later Enable switches it on.
    /// </summary>
    void OnButtonClicked()
    {
        Debug.Log("On Button Clicked!");

        bStopLightOn = true;

        if(IsStopLightEnabled())
        {
            SwitchOn();
        }
    }

    protected virtual bool IsStopLightEnabled()
    {
        return bStopLightEnabled;
    }

    /// <summary>
    /// Turns the light off whether or not it is enabled.
    /// </summary>
    public void OffButtonClicked()
    {
        bStopLightOn = false;
        SwitchOff();
    }
}
