/*
 * Abstract base for the betting variants: Awake registers the subclass as the static Instance
 * through CreateInstance, and Start waits one frame before calling the subclass's SetInitialBet
 * and broadcasting TestBetButtons. Subclasses call OnBaseEnable and OnBaseDisable to hook the
 * shared deal, hands-bet, stop-light and pay-table messages. They also share the any-bet flag, the
 * bonus limits and default getters that return 0 or 1 unless overridden.
 */
using UnityEngine;
using System.Collections;

public abstract class BettingSystem : MonoBehaviour 
{
	public enum BetSystemType
	{
		SplitBet,

		Hands_Bet,

		Lines_Hands_Bet
	}

	public BettingSystemInterfaceBehaviour Interface;

	/// <summary>
	/// GetMaximumBetPerHand adds BonusBetPerHand to this when asked; with 5 and 1 the limit
	/// including bonus is 6.
	/// </summary>
	public int MaximumBetPerHand;
	public int BonusBetPerHand;

	public bool bPermitPerHandMultipliers = false;

	public bool bDisplayTotalBetSeparately = false;

	/// <summary>
	/// Set by each subclass's CreateInstance in Awake; with more than one betting object the last
	/// Awake wins.
	/// </summary>
	protected static BettingSystem Instance;

    /// <summary>
    /// Set on the first bet press of a round, which clears winnings and cards; cleared again
    /// through the ResetAnyBetButtonPressed message.
    /// </summary>
    protected bool AnyBetButtonPressed = false;

    public bool bUseWildcards = false;

    public bool IgnoreBonusInPayTables = false;

    protected int NumberOfHandsAvailable;

	protected bool bBonusBetActive = false;

    /// <summary>
    /// Set once a pay table is viewed; both Bet Max handlers ignore presses until then.
    /// </summary>
    protected bool bInitialized = false;

	public abstract BetSystemType GetBetSystemType();

	protected abstract void CreateInstance();

	public abstract void SetNumberOfHandsAvailable(int iNum);

	public abstract int GetCurrentBet(int iHand);

	public abstract int GetCurrentBetIncludingBonus(int iHand);

	public abstract void SetInitialBet();

	public abstract int GetVirtualHands();

	protected abstract void AnnounceHandsBet(float f);

	public bool IsBonusBetActive()
	{
		return bBonusBetActive;
	}

    /// <summary>
    /// A hand counts as bonus-bet when its stake including bonus equals the top limit, for example
    /// 6 with maximum 5 and bonus 1.
    /// </summary>
    public virtual bool IsBonusBetActive(int iHandIndex)
    {
        return GetCurrentBetIncludingBonus(iHandIndex) == GetMaximumBetPerHand(true);
    }

	public virtual int GetCurrentDealBet(int iHand)
	{
		return 0;
	}

	public virtual int GetCurrentBet(int iHand, int iLine)
	{
		return 0;
	}

    public BettingSystemInterfaceBehaviour GetInterface()
    {
        return Interface;
    }

    public virtual int GetMaximumLinesPerHand()
	{
		return 0;
	}

	public int GetNumberOfHandsAvailable()
	{
		return NumberOfHandsAvailable;
	}

    public bool UsesWildcards()
    {
        return bUseWildcards;
    }

    public int GetBonusBetPerHand()
    {
        return BonusBetPerHand;
    }
    
	public virtual int GetHandsToDrawTo()
	{
		int hands = GetHandsBet();

		return hands;
	}

	/// <summary>
	/// Never returns fewer than one hand, even when no deal hands are bet.
	/// </summary>
	public virtual int GetHandsToDealTo()
	{
		int hands = GetDealHandsBet();

		if ( hands < 1 ) 
		{
			hands = 1;
		}

		return hands;
	}

	/// <summary>
	/// Collects one amount per hand, base plus bonus, skipping hands with nothing bet.
	/// </summary>
	public virtual void CollectAllBets()
	{
		for ( int i = 0; i < GetNumberOfHandsAvailable(); ++i )
		{
			int bet = GetCurrentBetIncludingBonus( i );

            if ( bet > 0 )
            {
                GameStateManagerBehaviour.CollectBet(bet);
            }
		}
	}

	public int GetMaximumBetPerHand( bool bIncludeBonus )
	{
		int ret = MaximumBetPerHand;
	
		if ( bIncludeBonus == true )
		{
			ret += BonusBetPerHand;
		}

		return ret;
	}


	private void Awake()
	{
		CreateInstance();
	}

	private void Start()
	{
    	StartCoroutine (SetInitialBet (true));

        OnStart();
	}

    protected virtual void OnStart()
    {
    }

    /// <summary>
    /// Yielding a value makes Unity resume the coroutine on the next frame, so SetInitialBet runs
    /// after the Start calls of this frame.
    /// </summary>
    private IEnumerator SetInitialBet(bool bNothing)
    {
        yield return 1;

        SetInitialBet();

        Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);
    }

    public void OnBaseEnable()
    {
        Messenger<float>.AddListener(MessengerMessageType.AutomaticallyDeal, OnAutoDeal);

        Messenger<float>.AddListener(MessengerMessageType.AnnounceHandsBet, AnnounceHandsBet);

        Messenger<bool>.AddListener(MessengerMessageType.LookForNonBonusStopLight, LookForNonBonusStopLight);

        Messenger<PayTableBehaviour>.AddListener( MessengerMessageType.ViewPayTable, OnPayTableView );
    }

    public void OnBaseDisable()
    {
        Messenger<float>.RemoveListener(MessengerMessageType.AutomaticallyDeal, OnAutoDeal);

        Messenger<float>.RemoveListener(MessengerMessageType.AnnounceHandsBet, AnnounceHandsBet);

        Messenger<bool>.RemoveListener(MessengerMessageType.LookForNonBonusStopLight, LookForNonBonusStopLight);

        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, OnPayTableView);
    }

    public void OnPayTableView(PayTableBehaviour P)
    {
        bInitialized = true;
    }

    protected virtual void LookForNonBonusStopLight(bool b)
    {
    }

	public static BettingSystem GetInstance()
	{
		return Instance;
	}
	
	public virtual int GetLinesBet()
	{
		return 0;
	}

	public virtual int GetDealHandsBet()
	{
		return 1;
	}

	public virtual int GetHandsBet()
	{
		return 0;
	}
	
	public virtual int GetBetPerHand()
	{
		return 0;
	}

	public virtual void BetPerLineLabelAnnounced(SpriteText L)
	{
	}

	public virtual void SelectLinesLabelAnnounced(SpriteText L)
	{
	}

	public virtual void BetPerHandLabelAnnounced(SpriteText L)
	{
	}

	public virtual void SelectHandsLabelAnnounced(SpriteText L)
	{
	}

	public virtual void BetOneButtonAnnounced(UIButton B)
	{
	}

	public virtual void BetAllHandsButtonAnnounced(UIButton B)
	{
	}

	public virtual void BetMaxButtonAnnounced(UIButton B)
	{
	}
	
	public virtual void BetPerHandButtonAnnounced(UIButton B)
	{
	}
	
	public virtual void BetPerLineButtonAnnounced(UIButton B)
	{
	}

	public virtual void SelectLinesButtonAnnounced(UIButton B)
	{
	}
	
	public virtual void SelectHandsButtonAnnounced(UIButton B)
	{
	}

    protected void ResetAnyBetButtonPressed( float f )
    {
        SetAnyBetButtonPressed(false);
    }

    protected void ForceAnyBetButtonPressed(float f)
    {
        SetAnyBetButtonPressed(true);
    }

    /// <summary>
    /// Only setting the flag is announced and retests the bet buttons; clearing it sends nothing.
    /// </summary>
    protected void SetAnyBetButtonPressed(bool b)
    {
        AnyBetButtonPressed = b;

        if (b)
        {
            PublicMessenger<bool>.Broadcast( PublicMessengerMessageType.AnyBetButtonPressed, true );

            Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0);
        }
    }

    /// <summary>
    /// Broadcasts Deal before EnableStopLight; the Bet Max handlers call this directly to deal
    /// without waiting for a message.
    /// </summary>
    protected virtual void OnAutoDeal(float f)
    {
        Messenger<float>.Broadcast(MessengerMessageType.Deal, 0 );

        Messenger<bool>.Broadcast(MessengerMessageType.EnableStopLight, true);
    }
}
