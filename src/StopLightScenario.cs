/// <summary>
/// Carries one hand's card values and hold flags from StopLightBehaviour to whatever handles
/// VerifyStopLightScenario, and carries the answers back. The checker reads GetCards, GetCardsHeld
/// and GetUseBonus. It then reports through Return, SetHolds and ShowHolds, each of which forwards
/// to the delegate set earlier and does nothing when that delegate is null. The arrays are stored
/// as given, so later changes made by the caller through the same array references show through
/// here.
/// </summary>
public class StopLightScenario
{
    public delegate void StopLightReturnDelegate(int iResult);
    public delegate void StopLightHoldsDelegate(bool[] BestHolds);
    public delegate void StopLightShowHoldsDelegate(bool[] BestHolds);

    private int[] Cards;
    private bool[] CardsHeld;
    private bool bStopLightOn = false;
    private bool bUseBonus = false;

    StopLightReturnDelegate ReturnCallback;
    StopLightHoldsDelegate HoldsCallback;
    StopLightShowHoldsDelegate ShowHoldsCallback;

    public StopLightScenario(int[] C, bool[] bHeld)
    {
        Cards = C;
        CardsHeld = bHeld;
    }

    public int[] GetCards()
    {
        return Cards;
    }

    public bool[] GetCardsHeld()
    {
        return CardsHeld;
    }

    public void SetStopLightOn(bool b)
    {
        bStopLightOn = b;
    }
    
    public void SetUseBonus(bool b)
    {
        bUseBonus = b;
    }
    
    public bool GetUseBonus()
    {
        return bUseBonus;
    }
    
    public void SetReturnCallback(StopLightReturnDelegate CB)
    {
        ReturnCallback = CB;
    }
    
    public void SetHoldsCallback(StopLightHoldsDelegate CB)
    {
        HoldsCallback = CB;
    }
    
    public void SetShowHoldsCallback(StopLightShowHoldsDelegate CB)
    {
        ShowHoldsCallback = CB;
    }

    public void Return(int iResult)
    {
        if(ReturnCallback != null)
        {
            ReturnCallback(iResult);
        }
    }

    public void SetHolds(bool[] BestHolds)
    {
        if(HoldsCallback != null)
        {
            HoldsCallback(BestHolds);
        }
    }
    
    public void ShowHolds(bool[] BestHolds)
    {
        if (ShowHoldsCallback != null)
        {
            ShowHoldsCallback(BestHolds);
        }
    }
}
