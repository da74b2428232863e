/*
 * Connects the dealing logic to the on-screen hands. It holds an array of hand interfaces and
 * passes calls such as pausing, unpausing and hiding cards on to them. It also builds card face
 * sprites from prefabs set in the inspector. UpdateBetPreviews reads the current bets from the
 * BettingSystem singleton and picks line, custom or standard totalling according to two
 * DealingSystem flags. It publishes the results as Messenger broadcasts rather than writing to any
 * display directly. GetFrontSprite chooses between two parallel prefab sets, the main one and the
 * Alt_ one, by hand index and a flag, and clones the chosen prefab on every call.
 */
using UnityEngine;

/// <summary>
/// The bet methods read the BettingSystem and DealingSystem singletons at call time, so their
/// results follow whatever state those hold at that moment; nothing about bets is cached between
/// calls.
/// </summary>
public class DealingSystemInterfaceBehaviour : MonoBehaviour {
  /// <summary>
  /// Hand interfaces assigned in the inspector. GetHandInterface and ShowAllHeldIndicators use the
  /// array position directly, while the bet code asks each element for its own index through
  /// GetHandIndex, so position and hand index need not match.
  /// </summary>
  public HandInterfaceBehaviour[] HandInterfaces;

  /// <summary>
  /// Prefabs for the main card faces, one per suit and value. GetFrontSprite clones these for hand
  /// 0, and for every hand when bUseDifferentCardsForNonZeroHands is off; each needs a PackedSprite
  /// component or the sprite returned for it is null.
  /// </summary>
  public GameObject AceClubs;
  public GameObject AceDiamonds;
  public GameObject AceHearts;
  public GameObject AceSpades;

  public GameObject TwoClubs;
  public GameObject TwoDiamonds;
  public GameObject TwoHearts;
  public GameObject TwoSpades;

  public GameObject EightClubs;
  public GameObject EightDiamonds;
  public GameObject EightHearts;
  public GameObject EightSpades;

  public GameObject FiveClubs;
  public GameObject FiveDiamonds;
  public GameObject FiveHearts;
  public GameObject FiveSpades;

  public GameObject FourClubs;
  public GameObject FourDiamonds;
  public GameObject FourHearts;
  public GameObject FourSpades;

  public GameObject JackClubs;
  public GameObject JackDiamonds;
  public GameObject JackHearts;
  public GameObject JackSpades;

  public GameObject KingClubs;
  public GameObject KingDiamonds;
  public GameObject KingHearts;
  public GameObject KingSpades;

  public GameObject NineClubs;
  public GameObject NineDiamonds;
  public GameObject NineHearts;
  public GameObject NineSpades;

  public GameObject QueenClubs;
  public GameObject QueenDiamonds;
  public GameObject QueenHearts;
  public GameObject QueenSpades;

  public GameObject SevenClubs;
  public GameObject SevenDiamonds;
  public GameObject SevenHearts;
  public GameObject SevenSpades;

  public GameObject SixClubs;
  public GameObject SixDiamonds;
  public GameObject SixHearts;
  public GameObject SixSpades;

  public GameObject TenClubs;
  public GameObject TenDiamonds;
  public GameObject TenHearts;
  public GameObject TenSpades;

  public GameObject ThreeClubs;
  public GameObject ThreeDiamonds;
  public GameObject ThreeHearts;
  public GameObject ThreeSpades;

  /// <summary>
  /// When true, hands whose index is not 0 take their faces from the Alt_ prefab set instead of the
  /// main set; when false, the Alt_ fields are never read.
  /// </summary>
  public bool bUseDifferentCardsForNonZeroHands;

  /// <summary>
  /// Alternate card face prefabs, laid out like the main set, consulted by GetFrontSprite only when
  /// bUseDifferentCardsForNonZeroHands is true and the hand index is non-zero.
  /// </summary>
  public GameObject Alt_AceClubs;
  public GameObject Alt_AceDiamonds;
  public GameObject Alt_AceHearts;
  public GameObject Alt_AceSpades;

  public GameObject Alt_TwoClubs;
  public GameObject Alt_TwoDiamonds;
  public GameObject Alt_TwoHearts;
  public GameObject Alt_TwoSpades;

  public GameObject Alt_EightClubs;
  public GameObject Alt_EightDiamonds;
  public GameObject Alt_EightHearts;
  public GameObject Alt_EightSpades;

  public GameObject Alt_FiveClubs;
  public GameObject Alt_FiveDiamonds;
  public GameObject Alt_FiveHearts;
  public GameObject Alt_FiveSpades;

  public GameObject Alt_FourClubs;
  public GameObject Alt_FourDiamonds;
  public GameObject Alt_FourHearts;
  public GameObject Alt_FourSpades;

  public GameObject Alt_JackClubs;
  public GameObject Alt_JackDiamonds;
  public GameObject Alt_JackHearts;
  public GameObject Alt_JackSpades;

  public GameObject Alt_KingClubs;
  public GameObject Alt_KingDiamonds;
  public GameObject Alt_KingHearts;
  public GameObject Alt_KingSpades;

  public GameObject Alt_NineClubs;
  public GameObject Alt_NineDiamonds;
  public GameObject Alt_NineHearts;
  public GameObject Alt_NineSpades;

  public GameObject Alt_QueenClubs;
  public GameObject Alt_QueenDiamonds;
  public GameObject Alt_QueenHearts;
  public GameObject Alt_QueenSpades;

  public GameObject Alt_SevenClubs;
  public GameObject Alt_SevenDiamonds;
  public GameObject Alt_SevenHearts;
  public GameObject Alt_SevenSpades;

  public GameObject Alt_SixClubs;
  public GameObject Alt_SixDiamonds;
  public GameObject Alt_SixHearts;
  public GameObject Alt_SixSpades;

  public GameObject Alt_TenClubs;
  public GameObject Alt_TenDiamonds;
  public GameObject Alt_TenHearts;
  public GameObject Alt_TenSpades;

  public GameObject Alt_ThreeClubs;
  public GameObject Alt_ThreeDiamonds;
  public GameObject Alt_ThreeHearts;
  public GameObject Alt_ThreeSpades;

  /// <summary>
  /// Chooses which extra pay table message UpdateBetPreviews_Standard sends after UpdatePayTable:
  /// false sends UpdatePayTableWithoutBonus with bonus-free bets, true sends
  /// UpdatePayTableInHandGuides carrying a HandGuideBetInfo.
  /// </summary>
  public bool bIncludeBonusWhenUpdatingPreviews;
  /// <summary>
  /// Read only when bIncludeBonusWhenUpdatingPreviews is true; it decides whether the second array
  /// inside HandGuideBetInfo holds bonus-free bets or a copy of the with-bonus bets.
  /// </summary>
  public bool bIgnoreBonusForPaytables;

  /// <summary>
  /// An unassigned array throws NullReferenceException here rather than returning 0.
  /// </summary>
  public int CountInterfaces()
  {
    return HandInterfaces.Length;
  }
    
  /// <summary>
  /// No bounds check, so an index outside 0 to CountInterfaces()-1 throws IndexOutOfRangeException.
  /// </summary>
  public HandInterfaceBehaviour GetHandInterface(int iHandIndex)
  {
    return HandInterfaces[iHandIndex];
  }

  /// <summary>
  /// Forwards only to the first array element, so the array must hold at least one hand; the other
  /// hands are not called.
  /// </summary>
  public void ShowAllHeldIndicators()
  {
    HandInterfaces[0].ShowAllHeldIndicators();
  }

  public void PauseMainScreen()
  {
    // Visits the hands in array order; UnpauseMainScreen below mirrors this over the same set.
    foreach (HandInterfaceBehaviour hI in HandInterfaces) hI.PauseMainScreen();
  }

  public void UnpauseMainScreen()
  {
    foreach (HandInterfaceBehaviour hI in HandInterfaces) hI.UnpauseMainScreen();
  }

	/// <summary>
	/// Virtual so a subclass can change how cards are cleared; the base version has each hand hide
	/// its own cards.
	/// </summary>
	public virtual void HideAllCards ()
	{
	  for(int i=0;i<HandInterfaces.Length;i++)
	  {
		HandInterfaces[i].HideAllCards();
	  }
	}
    
  /// <summary>
  /// Line betting takes precedence, so CustomBetPreview is consulted only when LineBetting is off.
  /// Every path reports through Messenger broadcasts, not a return value.
  /// </summary>
  public void UpdateBetPreviews()
  {
    if(!DealingSystem.GetInstance().LineBetting)
    {
      if(DealingSystem.GetInstance().CustomBetPreview)
      {
        UpdateBetPreviews_Custom();
      }
      else
      {
        UpdateBetPreviews_Standard();
      }
    }
    else
    {
      UpdateBetPreviews_Line();
    }
    
  }
  
  /// <summary>
  /// Sums the current bet of every line, but only for hands whose index is a multiple of 3. With
  /// hand indices 0 to 5, three lines per hand and 2 per line, only hands 0 and 3 count: 2*3*2 =
  /// 12, sent as NewTotalBet 12 and NewTotalDisplayBet "12". This path sends no pay table message.
  /// </summary>
  public void UpdateBetPreviews_Line()
  {
    int iBet=0;
    int iTotalBet=0;
    
    foreach(HandInterfaceBehaviour hI in HandInterfaces)
    {
      int iHandIndex=hI.GetHandIndex();
      
      if(iHandIndex%3==0)
      {
        // The line count is re-read from BettingSystem on each loop test, so the number of lines
        // summed per hand follows its current value.
        for(int iLineIndex=0;iLineIndex<BettingSystem.GetInstance().GetMaximumLinesPerHand();iLineIndex++)
        {
          iBet=BettingSystem.GetInstance().GetCurrentBet(iHandIndex,iLineIndex);
          iTotalBet+=iBet;
        }
      }
    }
    
    // The same sum goes out twice, as a number and as its plain decimal text.
    Messenger<int>.Broadcast(MessengerMessageType.NewTotalBet, iTotalBet);
    Messenger<string>.Broadcast(MessengerMessageType.NewTotalDisplayBet,iTotalBet.ToString());

  }
  
    
  /// <summary>
  /// Hook for games with a custom preview. The base version falls back to the standard totals, so
  /// an override that does not call it replaces them.
  /// </summary>
  public virtual void UpdateBetPreviews_Custom()
  {
    UpdateBetPreviews_Standard();
  }


  /// <summary>
  /// Walks every hand once, collecting totals and the lowest and highest per-hand bet both with and
  /// without bonus, then broadcasts the total, a display string and pay table ranges. Worked
  /// example: two hands bet 5 and 10, and the second has a bonus of 2. The with-bonus bets are 5
  /// and 12, so the total is 17, the bonus-free total 15 and the bonus total 2.
  /// </summary>
  public void UpdateBetPreviews_Standard()
  {
    // Start values for the running minimum and maximum. 9999 is replaced by any hand bet below it,
    // and -1 by any bet of 0 or more. With no hands at all they stay untouched, so UpdatePayTable
    // receives the single value 9999.
    int iLowestBet = 9999;
    int iHighestBet = -1;
    int iLowestBetWithoutBonus = 9999;
    int iHighestBetWithoutBonus = -1;
    
    int iHandBetIncludingBonus,iHandBet,iBonusBet;
    
    int iBetTotal=0;
    int iBetTotal_WithoutBonus=0;
    int iTotalBonusBet=0;
    
    foreach(HandInterfaceBehaviour hI in HandInterfaces)
    {
      // Both queries use the hand's own index from GetHandIndex, not its array position.
      iHandBetIncludingBonus=BettingSystem.GetInstance().GetCurrentBetIncludingBonus(hI.GetHandIndex());
      iHandBet=BettingSystem.GetInstance().GetCurrentBet(hI.GetHandIndex());
      // No bonus is read directly; it is the difference of the two queries, 12 - 10 = 2 for the
      // second hand in the example.
      iBonusBet=iHandBetIncludingBonus-iHandBet;
      
      
	  iBetTotal+=iHandBetIncludingBonus;
	  iBetTotal_WithoutBonus+=iHandBet;
	  iTotalBonusBet+=iBonusBet;
      
      // The bonus-free minimum and maximum are tracked apart from the with-bonus ones because a
      // bonus can change the highest hand. In the example both lowests are 5, but the highests are
      // 10 and 12.
      if(iHandBet>iHighestBetWithoutBonus)
      {
        iHighestBetWithoutBonus=iHandBet;
      }
      if(iHandBet<iLowestBetWithoutBonus)
      {
        iLowestBetWithoutBonus=iHandBet;
      }
      
      
      if(iHandBetIncludingBonus>iHighestBet)
      {
          iHighestBet=iHandBetIncludingBonus;
      }
      if(iHandBetIncludingBonus<iLowestBet)
      {
        iLowestBet=iHandBetIncludingBonus;
      }
    }
    
    // NewTotalBet always carries the total including bonus, whatever the display mode.
    Messenger<int>.Broadcast(MessengerMessageType.NewTotalBet, iBetTotal);
    
    
    // With separate display on and some bonus present, the string is the bonus-free total plus the
    // bonus, "15+2" in the example. With no bonus, or with separate display off, it is the plain
    // with-bonus total "17".
    if(BettingSystem.GetInstance().bDisplayTotalBetSeparately)
    {
      Debug.Log("TotalBet_Bonus:"+iTotalBonusBet);
      if(iTotalBonusBet>0)
      {
        Messenger<string>.Broadcast(MessengerMessageType.NewTotalDisplayBet, iBetTotal_WithoutBonus.ToString()+"+"+iTotalBonusBet.ToString());
      }
      else
      {
        Messenger<string>.Broadcast(MessengerMessageType.NewTotalDisplayBet, iBetTotal.ToString());
      }
    }
    else
    {
      Messenger<string>.Broadcast(MessengerMessageType.NewTotalDisplayBet, iBetTotal.ToString());
    }
    
    Debug.Log("HighBet:"+iHighestBet);
    Debug.Log("LowBet:"+iLowestBet);
        
    // A two-element array of low and high is sent only when the with-bonus bets differ; when every
    // hand bets the same, listeners get a one-element array. The example sends {5, 12}, and two
    // hands both at 5 with no bonus send {5}.
    if (iHighestBet > iLowestBet)
    {
      int[] betArray = { iLowestBet, iHighestBet };
      Messenger<int[]>.Broadcast(MessengerMessageType.UpdatePayTable, betArray);
    }
    else
    {
      int[] betArray = { iLowestBet};
      Messenger<int[]>.Broadcast(MessengerMessageType.UpdatePayTable, betArray);
    }
    
    
    // Exactly one of two further pay table messages follows, chosen by
    // bIncludeBonusWhenUpdatingPreviews.
    if(!bIncludeBonusWhenUpdatingPreviews)
    {
     // The range here uses bonus-free bets alone, so hands at 5 and 10 plus a bonus of 2 send {5,
     // 10}, while UpdatePayTable above sent {5, 12}.
     if (iHighestBetWithoutBonus > iLowestBetWithoutBonus)
      {
        int[] betArray = { iLowestBetWithoutBonus, iHighestBetWithoutBonus };
        Messenger<int[]>.Broadcast(MessengerMessageType.UpdatePayTableWithoutBonus, betArray);
      }
      else
      {
        int[] betArray = { iLowestBetWithoutBonus };
        Debug.Log("LowBetWithoutBonus:"+iLowestBetWithoutBonus);
        Messenger<int[]>.Broadcast(MessengerMessageType.UpdatePayTableWithoutBonus, betArray);
      } 
    }
    else
    {
      // The array length follows the with-bonus range even when the bonus-free values inside are
      // equal. Hands betting 5 and 5 with bonuses 0 and 2 give iBets {5, 7}, and with
      // bIgnoreBonusForPaytables on, iBetsWithoutBonus {5, 5}.
      if (iHighestBet > iLowestBet)
      {
        int[] iBets={iLowestBet,iHighestBet};
        int[] iBetsWithoutBonus = new int[2];
        
        // When bonus is not ignored, the second array copies the with-bonus values, so both arrays
        // in HandGuideBetInfo hold the same numbers.
        if(bIgnoreBonusForPaytables)
        {
           iBetsWithoutBonus[0]=iLowestBetWithoutBonus;
           iBetsWithoutBonus[1]=iHighestBetWithoutBonus;
        }
        else
        {
          iBetsWithoutBonus[0]=iBets[0];
          iBetsWithoutBonus[1]=iBets[1];
        }
        
        HandGuideBetInfo HI = new HandGuideBetInfo(iBets,iBetsWithoutBonus);
        Messenger<HandGuideBetInfo>.Broadcast(MessengerMessageType.UpdatePayTableInHandGuides, HI);
      }
      else
      {
        // Single-value case, where every hand has the same with-bonus bet. Hands at 5 with a bonus
        // of 2 and at 7 with none both total 7, so iBets is {7}. With bIgnoreBonusForPaytables on,
        // iBetsWithoutBonus is {5}, the lowest bonus-free bet.
        int[] iBets={iLowestBet};
        int[] iBetsWithoutBonus = new int[1];
        
        if(bIgnoreBonusForPaytables)
        {
          iBetsWithoutBonus[0]=iLowestBetWithoutBonus;
        }
        else
        {
          iBetsWithoutBonus[0]=iBets[0];
        }
        
        HandGuideBetInfo HI = new HandGuideBetInfo(iBets,iBetsWithoutBonus);
        Messenger<HandGuideBetInfo>.Broadcast(MessengerMessageType.UpdatePayTableInHandGuides, HI);
      }
    }
  }

  /// <summary>
  /// Virtual. Broadcasts HideAllWinIndicators on the PublicMessenger channel first and then tells
  /// each hand to hide its own indicator, so listeners get the broadcast before the per-hand calls
  /// run.
  /// </summary>
  public virtual void HideAllHandIndicators()
  {
    PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.HideAllWinIndicators, true);
    for (int i = 0; i < HandInterfaces.Length; i++)
    {
        HandInterfaces[i].HideHandIndicator();
    }
  }
  
  /// <summary>
  /// Returns the PackedSprite on a new clone of the prefab matching the card's suit and value. Each
  /// call adds another object to the scene, so the caller owns what is returned. Result is null
  /// when the suit or value matches no case, or when the clone has no PackedSprite, since Unity's
  /// GetComponent yields null then.
  /// </summary>
  public PackedSprite GetFrontSprite(Card C,int iHandIndex)
  {
    // Hand 0 always uses the main set, and other hands use it unless the flag asks for alternates.
    // With the flag on, hand 2 takes an Alt_ prefab while hand 0 still takes the main one.
    if(iHandIndex==0 ||  !bUseDifferentCardsForNonZeroHands)
    {
      switch (C.GetSuit())
      {
        case Card.Suit.Clubs:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(AceClubs)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(TwoClubs)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(ThreeClubs)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(FourClubs)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(FiveClubs)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(SixClubs)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(SevenClubs)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(EightClubs)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(NineClubs)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(TenClubs)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(JackClubs)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(QueenClubs)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(KingClubs)).GetComponent<PackedSprite>();
          }
          // Reached only when the value is none of the thirteen listed cases; control then falls
          // through to the null return after the outer switch.
          break;

        case Card.Suit.Diamonds:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(AceDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(TwoDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(ThreeDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(FourDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(FiveDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(SixDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(SevenDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(EightDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(NineDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(TenDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(JackDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(QueenDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(KingDiamonds)).GetComponent<PackedSprite>();
          }
          break;
        case Card.Suit.Hearts:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(AceHearts)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(TwoHearts)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(ThreeHearts)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(FourHearts)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(FiveHearts)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(SixHearts)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(SevenHearts)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(EightHearts)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(NineHearts)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(TenHearts)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(JackHearts)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(QueenHearts)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(KingHearts)).GetComponent<PackedSprite>();
          }
          break;
        case Card.Suit.Spades:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(AceSpades)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(TwoSpades)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(ThreeSpades)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(FourSpades)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(FiveSpades)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(SixSpades)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(SevenSpades)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(EightSpades)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(NineSpades)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(TenSpades)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(JackSpades)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(QueenSpades)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(KingSpades)).GetComponent<PackedSprite>();
          }
          break;
      }
      // Null for a suit outside the four listed, or for a value not handled in its suit.
      return null;
    }
    else
    {
      // Same suit and value lookup as the main branch, over the Alt_ prefabs, with the same null
      // result on no match; the two tables have to be kept in step when a card case is added.
      switch (C.GetSuit())
      {
        case Card.Suit.Clubs:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(Alt_AceClubs)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(Alt_TwoClubs)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(Alt_ThreeClubs)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(Alt_FourClubs)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(Alt_FiveClubs)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(Alt_SixClubs)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(Alt_SevenClubs)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(Alt_EightClubs)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(Alt_NineClubs)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(Alt_TenClubs)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(Alt_JackClubs)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(Alt_QueenClubs)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(Alt_KingClubs)).GetComponent<PackedSprite>();
          }
          break;

        case Card.Suit.Diamonds:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(Alt_AceDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(Alt_TwoDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(Alt_ThreeDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(Alt_FourDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(Alt_FiveDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(Alt_SixDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(Alt_SevenDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(Alt_EightDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(Alt_NineDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(Alt_TenDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(Alt_JackDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(Alt_QueenDiamonds)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(Alt_KingDiamonds)).GetComponent<PackedSprite>();
          }
          break;
        case Card.Suit.Hearts:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(Alt_AceHearts)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(Alt_TwoHearts)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(Alt_ThreeHearts)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(Alt_FourHearts)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(Alt_FiveHearts)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(Alt_SixHearts)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(Alt_SevenHearts)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(Alt_EightHearts)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(Alt_NineHearts)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(Alt_TenHearts)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(Alt_JackHearts)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(Alt_QueenHearts)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(Alt_KingHearts)).GetComponent<PackedSprite>();
          }
          break;
        case Card.Suit.Spades:
          switch (C.GetValue())
          {
            case Card.Value.Ace:
              return ((GameObject)Instantiate(Alt_AceSpades)).GetComponent<PackedSprite>();
            case Card.Value.Two:
              return ((GameObject)Instantiate(Alt_TwoSpades)).GetComponent<PackedSprite>();
            case Card.Value.Three:
              return ((GameObject)Instantiate(Alt_ThreeSpades)).GetComponent<PackedSprite>();
            case Card.Value.Four:
              return ((GameObject)Instantiate(Alt_FourSpades)).GetComponent<PackedSprite>();
            case Card.Value.Five:
              return ((GameObject)Instantiate(Alt_FiveSpades)).GetComponent<PackedSprite>();
            case Card.Value.Six:
              return ((GameObject)Instantiate(Alt_SixSpades)).GetComponent<PackedSprite>();
            case Card.Value.Seven:
              return ((GameObject)Instantiate(Alt_SevenSpades)).GetComponent<PackedSprite>();
            case Card.Value.Eight:
              return ((GameObject)Instantiate(Alt_EightSpades)).GetComponent<PackedSprite>();
            case Card.Value.Nine:
              return ((GameObject)Instantiate(Alt_NineSpades)).GetComponent<PackedSprite>();
            case Card.Value.Ten:
              return ((GameObject)Instantiate(Alt_TenSpades)).GetComponent<PackedSprite>();
            case Card.Value.Jack:
              return ((GameObject)Instantiate(Alt_JackSpades)).GetComponent<PackedSprite>();
            case Card.Value.Queen:
              return ((GameObject)Instantiate(Alt_QueenSpades)).GetComponent<PackedSprite>();
            case Card.Value.King:
              return ((GameObject)Instantiate(Alt_KingSpades)).GetComponent<PackedSprite>();
          }
          break;
      }
      // Same null fallback as the main branch for an unmatched suit or value.
      return null;
    }        
  }
}
