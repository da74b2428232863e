/*
 * Decides whether a five-card poker hand, with each card encoded as suit * 13 + rank, meets one
 * chosen pay-table category, counting any card value listed as wild toward the best result.
 * evaluate copies the caller's wild values into the wildcards list and then dispatches on the
 * category code. Each checker copies the hand into five CardVal slots, tags the wild ones, counts
 * them, and picks a test for natural matches based on that count. Results come back through
 * one-element int arrays used as output cells. The three QQ categories also record whether the two
 * cards beside a trips sum to the trips' face value, and the getters expose that result.
 */
using UnityEngine;
using System.Collections;

public class PCatwithQQ
{
	/// <summary>
	/// Suit indices run from 0 to 3. A card's suit is its value divided by 13, the PCAT_4K value
	/// used as the suit stride.
	/// </summary>
	public const int C_SPADE = 0;
	public const int C_CLUB = 1;
	public const int C_HEART = 2;
	public const int C_DIAM = 3;
	/// <summary>
	/// Rank indices run from 0 for a deuce up to 12 for an ace, so C_T is 8. A card's rank is its
	/// value modulo 13.
	/// </summary>
	public const int C_2 = 0;
	public const int C_3 = 1;
	public const int C_4 = 2;
	public const int C_5 = 3;
	public const int C_6 = 4;
	public const int C_7 = 5;
	public const int C_8 = 6;
	public const int C_9 = 7;
	public const int C_T = 8;
	public const int C_J = 9;
	public const int C_Q = 10;
	public const int C_K = 11;
	public const int C_A = 12;
		
	/// <summary>
	/// Card values are suit * 13 + rank, with PCAT_4K (13) as the stride. JACK_HEARTS is 2 * 13 + 9
	/// = 35 and ACE_DIAMONDS is 3 * 13 + 12 = 51. Decoding works the other way: 27 gives suit 27 /
	/// 13 = 2 and rank 27 % 13 = 1, the three of hearts.
	/// </summary>
	public const int JACK_SPADES = 0 * PCAT_4K + C_J;
	public const int JACK_CLUBS = 1 * PCAT_4K + C_J;
	public const int JACK_HEARTS = 2 * PCAT_4K + C_J;
	public const int JACK_DIAMONDS = 3 * PCAT_4K + C_J;
	public const int ACE_SPADES = 0 * PCAT_4K + C_A;
	public const int ACE_CLUBS = 1 * PCAT_4K + C_A;
	public const int ACE_HEARTS = 2 * PCAT_4K + C_A;
	public const int ACE_DIAMONDS = 3 * PCAT_4K + C_A;
	/// <summary>
	/// NULL_CARD marks an empty slot. In C#, -1 % 13 is -1, so getRank reports -1 for it, and that
	/// is how empty slots are recognised throughout.
	/// </summary>
	public const int NULL_CARD = -1;
	/// <summary>
	/// WILD_CARD is far above any rank or suit index. Checkers report it as the winning value when
	/// wild cards alone decide the result, and WILD_CARD + slot index tags each wild slot.
	/// </summary>
	public const int WILD_CARD = 123;
	public const int JOKER = 52;
		
	/// <summary>
	/// Selects how eval_card_order reads the hand: sorted by rank first, or slot by slot.
	/// L_TO_R_EVAL reverses the slots before the slot-by-slot reading.
	/// </summary>
	protected const int SORT_BEFORE_EVAL = 0;
	protected const int L_TO_R_EVAL = 1;
	protected const int R_TO_L_EVAL = 2;
	/// <summary>
	/// Flags for getHi; NO_ACE skips aces when looking for the highest rank.
	/// </summary>
	protected const int NO_ACE = 0;
	protected const int WITH_ACE = 1;
		
	/// <summary>
	/// Category codes for evaluate. Any code without a case in evaluate's switch falls through to
	/// return false.
	/// </summary>
	public const int PCAT_RF = 0;
	public const int PCAT_SF = 1;
	public const int PCAT_4KAKick = 2;
	public const int PCAT_4K234Kick = 3;
	public const int PCAT_4KAces = 4;
	public const int PCAT_4K234 = 5;
	public const int PCAT_4K5thruK = 6;
	public const int PCAT_FH = 7;
	public const int PCAT_FL = 8;
	public const int PCAT_ST = 9;
	public const int PCAT_3K = 10;
	public const int PCAT_2P = 11;
	public const int PCAT_JB = 12;
	/// <summary>
	/// PCAT_4K is both the four-of-a-kind category code and the 13-card suit stride inside every
	/// card value, so changing it would re-encode every card.
	/// </summary>
	public const int PCAT_4K = 13;
	public const int PCAT_4KJQK = 14;
	public const int PCAT_4K2thruT = 15;
	public const int PCAT_4K234QQ = 16;
	public const int PCAT_JBOR2P = 17;
	public const int PCAT_4K5thruKQQ = 18;
	public const int PCAT_4W = 19;
	public const int PCAT_5K = 20;
	public const int PCAT_RF_NOWILD = 21;
	public const int PCAT_RF_WILD = 22;
	public const int PCAT_5KA = 23;
	public const int PCAT_5K3thru5 = 24;
	public const int PCAT_5K6thruK = 25;
	public const int PCAT_4KQQ = 26;
	public const int PCAT_42PlusA = 27;
	public const int PCAT_QB = 28;
	public const int PCAT_Pair5thruT = 29;
	public const int PCAT_PairA = 30;
	public const int PCAT_FourK_Natural = 31;
	public const int PCAT_FiveK_1Deuce = 32;
	public const int PCAT_4K_Aces_BJ = 33;
	public const int PCAT_4K_234_BJ = 34;
	public const int PCAT_4K_BJ = 35;
    public const int PCAT_4K_Aces_Or_4K_Jacks = 36;
		
	/// <summary>
	/// Card values treated as wild by the current evaluate call. The list is rebuilt at the start
	/// of each evaluate call and read by isWildCard.
	/// </summary>
	private System.Collections.ArrayList wildcards;
	/// <summary>
	/// QQ result state. Only eval_card_3kind_QQ sets it, and only the three QQ four-of-a-kind
	/// checks reset it. Other categories leave it untouched, so it reflects the latest PCAT_4KQQ,
	/// PCAT_4K234QQ or PCAT_4K5thruKQQ evaluation.
	/// </summary>
	private bool isQQ;
	private int card1QQ;
	private int card2QQ;
		
	/// <summary>
	/// isQQ starts false and both card slots start at -1, the same state the QQ checks reset to.
	/// </summary>
	public PCatwithQQ()
	{
		wildcards = new System.Collections.ArrayList();
		isQQ = false;
		card1QQ = -1;
		card2QQ = -1;
	}
	
	/// <summary>
	/// Meaningful after evaluating a QQ category. The card getters return slot indices 0 to 4 of
	/// the two matching cards, or -1 when none were recorded.
	/// </summary>
	public bool getIsQQ()
	{
		return(isQQ);
	}
	
	public int getQQcard1()
	{
		return(card1QQ);
	}
	
	public int getQQcard2()
	{
		return(card2QQ);
	}
	
    /// <summary>
    /// Counts exact jack card values over the whole array, not just five slots, so wild cards never
    /// count. Returns true only when all four jacks are present.
    /// </summary>
    private bool HasFourJacks(int[] c)
    {
        int numJacks = 0 ;
        for (int i = 0 ; i < c.Length ; i++)
        {
            if (c[i] == JACK_CLUBS)  numJacks++ ;
            if (c[i] == JACK_SPADES) numJacks++ ;
            if (c[i] == JACK_DIAMONDS) numJacks++ ;
            if (c[i] == JACK_HEARTS) numJacks++ ;
        }

        return (numJacks > 3) ;

    }
    
    /// <summary>
    /// Returns true as soon as the jack of clubs or the jack of spades appears anywhere in the
    /// array.
    /// </summary>
    private bool HasBlackJack(int[] c)
    {
        for (int i = 0 ; i < c.Length ; i++)
        {
            if (c[i] == JACK_CLUBS) return (true) ;
            if (c[i] == JACK_SPADES) return (true) ;
        }
        return (false) ;
    }

	/// <summary>
	/// Returns whether hand c meets category evaltype while the values in wc are wild. The checkers
	/// index slots 0 to 4 directly, so c needs at least five entries; empty slots hold NULL_CARD.
	/// </summary>
	public bool evaluate(int[] c, int[] wc, int evaltype)
	{
		// One-element arrays act as output cells: helpers write element 0 and the caller reads it
		// back. The ref modifiers used below are not what makes this work, because the callee
		// shares the array object either way.
		int[] ar = new int[1];
		int[] ar_pair = new int[1];
		int[] face_val = new int[1];
		int[] win_suit = new int[1];
        int i ;

		face_val[0] = -1;
		win_suit[0] = 0;
        // Two-slot output for the ranks beside a trips, filled by eval_card_3kind.
        int[] kickers = new int[2] ;
		// wildcards is instance state, so it is cleared and refilled on every call. The recursive
		// black-jack cases refill it from the same wc.
		wildcards.Clear();
        for (i = 0; i < wc.Length; i++)
        {
            wildcards.Add(wc[i]);
        }
        // Locals declared in one case share the scope of the whole switch block. That is why each
        // case uses its own names (ranks1, k2, ranks8 and so on), and why PCAT_4K can assign rval
        // without declaring it.
        switch (evaltype)
        {
            // Counts exact ace and jack card values across the whole array, so wild cards never
            // help. Four of either rank qualifies.
            case PCAT_4K_Aces_Or_4K_Jacks: {
                int aces = 0 ;
                int jacks = 0 ;
                for (int j = 0 ; j < c.Length ; j++)
                {
                    if (c[j] == JACK_CLUBS)    jacks++ ;
                    if (c[j] == JACK_DIAMONDS) jacks++ ;
                    if (c[j] == JACK_HEARTS)   jacks++ ;
                    if (c[j] == JACK_SPADES)   jacks++ ;

                    if (c[j] == ACE_CLUBS)    aces++ ;
                    if (c[j] == ACE_DIAMONDS) aces++ ;
                    if (c[j] == ACE_HEARTS)   aces++ ;
                    if (c[j] == ACE_SPADES)   aces++ ;
                }
                if (aces > 3) return true ;
                if (jacks > 3) return true ;
                return false ;
            }
            // Requires a natural jack of clubs or spades anywhere in the hand, then applies the
            // four-aces rule to the same hand and wild list.
            case PCAT_4K_Aces_BJ:
                if (HasBlackJack(c))
                {
                    return(evaluate(c, wc, PCAT_4KAces)) ;
                }
                return false ;
                        
            case PCAT_4K_234_BJ:
                if (HasBlackJack(c))
                {
                    return(evaluate(c, wc, PCAT_4K234)) ;
                }
                return false ;

            // Besides needing a black jack, this case rejects a hand holding all four natural
            // jacks, so four jacks never qualify here.
            case PCAT_4K_BJ:
                if (HasBlackJack(c) && !HasFourJacks(c))
                {
                    return(evaluate(c, wc, PCAT_4K)) ;
                }
                return false ;

            // A royal needs a flush plus a sorted straight whose low card ar[0] and high card
            // face_val[0] are both at least C_T (8); eval_card_order takes the high cell before
            // the low cell. A wheel reports low 12 but high at most 3, so it fails. Five wilds
            // report WILD_CARD (123) for both and pass. With four wilds both cells hold the one
            // natural rank, which must be ten or higher.
            case PCAT_RF:
            case PCAT_RF_WILD:
                if (!havefivecards(c))
                {
                    return false;
                }
                if
                (eval_card_flush(c, win_suit)
                    && eval_card_order(c, SORT_BEFORE_EVAL,face_val,ar)
                    && ar[0]>=8 && face_val[0]>=8)
                {
                    return true;
                }
                return false;
            // Any flush that is also a sorted straight qualifies, including the ace-low straight.
            case PCAT_SF:
                if (!havefivecards(c))
                {
                    return(false) ;
                }

                if
                (eval_card_flush(c, win_suit)
                    && eval_card_order(c, SORT_BEFORE_EVAL,face_val,ar))
                {
                    return(true);
                }
                return(false);

            // Needs four aces, natural or completed with wilds, plus a natural 2, 3 or 4 as the
            // other card.
            case PCAT_4KAKick:
                if (!havefivecards(c))
                {
                    return(false) ;
                }
                ArrayList ranks  = new ArrayList(1) ;
                ranks.Add(C_A) ;

				ArrayList k = new ArrayList(3);
				k.Add(C_2);
				k.Add(C_3);
				k.Add(C_4);
			
                return(eval_card_4kind(c, ranks, k)) ;


            // Needs four 2s, 3s or 4s, plus a natural 2, 3, 4 or ace as the other card.
            case PCAT_4K234Kick:
                if (!havefivecards(c))
                {
                    return(false) ;
                }

                ArrayList ranks1 = new ArrayList(3) ;
                ranks1.Add(C_2) ;  
                ranks1.Add(C_3) ;
                ranks1.Add(C_4) ;


				ArrayList k2 = new ArrayList(4);
				k2.Add(C_2);
				k2.Add(C_3);
				k2.Add(C_4);
				k2.Add(C_A);
                return(eval_card_4kind(c, ranks1, k2)) ;

            // A null kicker list skips the kicker check, so any quad aces or a WILD_CARD result
            // qualifies. No five-card check is made for this case.
            case PCAT_4KAces:
                ArrayList ranks2 = new ArrayList(1);
                ranks2.Add(C_A);
                ArrayList k3 = null ;

                return(eval_card_4kind(c, ranks2, k3)) ;

            case PCAT_4K234:
                ArrayList ranks3 = new ArrayList(3) ;
                ranks3.Add(C_2) ;
                ranks3.Add(C_3) ;
                ranks3.Add(C_4) ;
                ArrayList k4 = null ;

                return(eval_card_4kind(c, ranks3, k4)) ;

            case PCAT_4K5thruK:
                // Filled with ranks C_5 through C_K (3 to 11), nine ranks in all.
                ArrayList ranks4 = new ArrayList(9) ;
                ArrayList k5 = null;
                for (int j = C_5; j <= C_K; j++)
                {
                    ranks4.Add(j);
                }

                return(eval_card_4kind(c, ranks4, k5)) ;

            case PCAT_FH:
                if (!havefivecards(c))
                {
                    return(false) ;
                }

                // eval_card_fullhouse fills the trips and pair ranks, but only its boolean result
                // is used here.
                int[] win_3kind = new int[1] ;
                int[] win_pair = new int[1] ;

                win_3kind[0] = -1 ;
                win_pair[0] = -1 ;

                if (this.eval_card_fullhouse(c, win_3kind, win_pair))
                {
                    return(true) ;
                }
                return(false) ;

            // eval_card_flush checks for empty slots itself, so this case has no separate
            // havefivecards call.
            case PCAT_FL:
                if (eval_card_flush(c, win_suit))
                {
                    return(true) ;
                }
                return(false) ;

            case PCAT_ST:
                if (havefivecards(c) && this.eval_card_order(c, SORT_BEFORE_EVAL,face_val,ar))
                {
                    return(true) ;
                }
                return(false);

            // Trips completed by any number of wilds count. The kickers array receives the two
            // other ranks only for wild-free hands.
            case PCAT_3K:
                ar[0] = 1;
                bool rval = eval_card_3kind(c, ref(ar), kickers) ;
                return(rval) ;

			// eval_card_4kind reports WILD_CARD only with four or five wilds, and eval_card_5kind
			// must then report an ace. Four wilds plus a natural ace yield C_A and pass. Five
			// wilds yield WILD_CARD, which is not C_A, so that hand fails.
			case PCAT_42PlusA:
                if (!havefivecards(c))
                {
                    return(false) ;
                }
  
                if (this.eval_card_4kind(c, ref(ar)) && ar[0] == WILD_CARD
                    && this.eval_card_5kind(c, ref(ar)) && ar[0] == C_A)
                {
                    return(true);
                }
                return(false) ;

            // eval_card_pair returns 2 for two natural pairs, but also for one natural pair plus a
            // wild, for two or three wilds, and for four or five wilds.
            case PCAT_2P:
                ar[0] = 1 ;
                int pair_num = eval_card_pair(c, ref(ar), ref(ar_pair)) ;
                if (pair_num == 2)
                {
                    return(true);
                }
                else
                {
                    return(false);
                }
            // True when either pair rank reported by eval_card_pair is J, Q, K or A. With one wild
            // and no natural pair, the highest natural card is reported, so a lone jack or better
            // plus a wild passes.
            case PCAT_JB:
                ArrayList ranks12 = new ArrayList(4) ;
                ranks12.Add(C_J) ;
                ranks12.Add(C_Q) ;
                ranks12.Add(C_K) ;
                ranks12.Add(C_A) ;
                return(eval_card_pair(c, ranks12)) ;

            // Two pair is tried first, then the jacks-or-better pair rule. ar and ar_pair are
            // reused only as scratch cells.
            case PCAT_JBOR2P:
                if (eval_card_pair(c, ref(ar), ref(ar_pair)) == 2)
                {
                    return(true);
                }
                ArrayList ranks5 = new ArrayList(4) ;
                ranks5.Add(C_J) ;
                ranks5.Add(C_Q) ;
                ranks5.Add(C_K) ;
                ranks5.Add(C_A) ;
                return(eval_card_pair(c, ranks5)) ;

            // Any four of a kind, natural or completed with wilds, qualifies; no five-card check
            // is made.
            case PCAT_4K:
                ar[0] = 1;
                rval = eval_card_4kind(c, ref(ar)) ;
                return(rval) ;

            case PCAT_4KJQK:
                ArrayList ranks6 = new ArrayList(3) ;
                ranks6.Add(C_J) ;
                ranks6.Add(C_Q) ;
                ranks6.Add(C_K) ;
                ArrayList kickers7 = null ;
                return(eval_card_4kind(c, ranks6, kickers7)) ;

            case PCAT_4K2thruT:
                    // Filled with ranks C_2 through C_T, 0 to 8.
                    ArrayList ranks8 = new ArrayList(9) ;
                    for (int j = C_2; j <= C_T; j++)
                    {
                        ranks8.Add(j);
                    }
                    ArrayList kickers8 = null ;
                    return(eval_card_4kind(c, ranks8, kickers8)) ;

            // Both QQ variants reset the QQ fields and may set them, for reading through getIsQQ
            // and the card getters.
            case PCAT_4K234QQ:
                if (!havefivecards(c))
                {
                    return(false);
                }

                ar[0] = 1;
				return(eval_card_4kind234_QQ(c, ref(ar)));

            case PCAT_4K5thruKQQ:
                if (!havefivecards(c))
                {
                    return(false);
                }

                ar[0] = 1;
				return(eval_card_4kind5thruK_QQ(c, ref(ar))) ;

            // Only four or five wild cards make eval_card_4kind report WILD_CARD, so this case
            // tests for at least four wilds.
            case PCAT_4W:
                if (this.eval_card_4kind(c, ref(ar)))
                {
                    if (ar[0] == WILD_CARD)
                    {
                        return(true);
                    }
                }
                return(false);

            // Five of a kind always needs at least one wild, because eval_card_5kind rejects
            // wild-free hands.
            case PCAT_5K:
                if (!havefivecards(c))
                {
                    return(false) ;
                }

                if (!eval_card_5kind(c, ref(ar)))
                {
                    return(false);
                }

                return(true);
                

            // Applies the same royal test as PCAT_RF, then rejects the hand if any non-empty card
            // appears in the wild list.
            case PCAT_RF_NOWILD:
                if (!havefivecards(c))
                {
                    return(false);
                }

                if
                (eval_card_flush(c, win_suit)
                    && eval_card_order(c, SORT_BEFORE_EVAL, face_val, ar)
                    && ar[0] >= 8 && face_val[0] >= 8)
                {
                    foreach (int card in c)
                    {
                        if (eval_card_wild(card))
                        {
                            return (false);
                        }
                    }
                    return (true);
                }
                return (false);

            case PCAT_5KA:
                if (!havefivecards(c))
                {
                    return(false);
                }

                if (!eval_card_5kind(c, ref(ar)))
                {
                    return (false);
                }

                if (ar[0] == C_A)
                {
                    return (true);
                }

                return (false);

            // Needs five of a kind of 3s, 4s or 5s (ranks 1 to 3). Five wilds report WILD_CARD,
            // which falls outside that range.
            case PCAT_5K3thru5:
                if (!havefivecards(c))
                {
                    return(false);
                }

                if (!eval_card_5kind(c, ref(ar)))
                {
                    return (false);
                }

                if (ar[0] >= C_3 && ar[0] <= C_5) {
                    return (true);
                }

                return (false);

            case PCAT_5K6thruK:
                if (!havefivecards(c))
                {
                    return(false);
                }

                // The return value is not tested because a failed eval_card_5kind leaves ar[0] at
                // NULL_CARD (-1), which is already outside C_6..C_K. Five wilds give WILD_CARD,
                // also outside the range.
                this.eval_card_5kind(c, ref(ar));
                if (ar[0] >= C_6 && ar[0] <= C_K) {
                    return (true);
                }

                return (false);
            // Qualifies with any four of a kind, or with trips of rank C_T or lower whose other
            // cards meet the QQ sum rule.
            case PCAT_4KQQ:
                if (!havefivecards(c))
                {
                    return(false);
                }
                ar[0] = 1;
				return(eval_card_4kind_QQ(c, ref(ar)));

            // Queens-or-better pair, checked the same way as PCAT_JB.
            case PCAT_QB:
                ArrayList ranks9 = new ArrayList(3) ;
                ranks9.Add(C_Q) ;
                ranks9.Add(C_K) ;
                ranks9.Add(C_A) ;
                return(eval_card_pair(c, ranks9)) ;

            // Pairs of 5s through 10s, ranks 3 to 8; four or five wilds report WILD_CARD, which is
            // not in the list.
            case PCAT_Pair5thruT:
                ArrayList ranks10 = new ArrayList(6) ;
                ranks10.Add(C_5) ;
                ranks10.Add(C_6) ;
                ranks10.Add(C_7) ;
                ranks10.Add(C_8) ;
                ranks10.Add(C_9) ;
                ranks10.Add(C_T) ;
                return(eval_card_pair(c, ranks10)) ;

            case PCAT_PairA:
                ArrayList ranks11 = new ArrayList(1) ;
                ranks11.Add(C_A) ;
                return(eval_card_pair(c, ranks11)) ;
        }
		// Reached only by codes that have no case above.
		return(false);
	}
		
	/// <summary>
	/// Returns false if any of slots 0 to 4 is NULL_CARD. Entries beyond slot 4 are never examined.
	/// </summary>
	private bool havefivecards(int[] c)
	{
		if(
			getRank(c[0])==-1 || 
			getRank(c[1])==-1 ||
			getRank(c[2])==-1 ||
			getRank(c[3])==-1 ||
			getRank(c[4])==-1 )
		{
			return(false);
		}else
		{
			return(true);
		}
	}
		
	/// <summary>
	/// Returns rank index 0 to 12 for a card. NULL_CARD gives -1 because the C# remainder keeps the
	/// sign of the dividend.
	/// </summary>
	private int getRank(int cardvalue)
	{
			return(((int)cardvalue)%PCAT_4K);
	}
		
	/// <summary>
	/// ArrayList.Contains compares the boxed ints with Equals, so wild cards match by value.
	/// </summary>
	private bool isWildCard(int cardvalue)
	{
		if(wildcards.Contains(cardvalue))
		{
			return(true);
		}else
		{
			return(false);
		}
	}
		
	/// <summary>
	/// -1 / 13 truncates to 0, so an empty slot reads as suit 0 rather than -1.
	/// </summary>
	private int getSuit(int cardvalue)
	{
			return((int)(cardvalue/PCAT_4K));
	}
		
	/// <summary>
	/// Returns the highest rank among the non-empty slots of the first five, optionally skipping
	/// aces. It returns 0 when nothing qualifies, which is the same value a lone deuce gives.
	/// </summary>
	private int getHi(int[] c, bool holdOnly, int doAce)
	{
		int r;
		int hi = 0;
		for(int i=0;i<5;i++)
		{
			if(getRank(c[i])==-1)
				continue;
			r = getRank(c[i]);
			if(r==C_A && doAce==NO_ACE)
				continue;
			if(r>hi)
				hi = r;
		}
		return(hi);
	}
		
	/// <summary>
	/// An empty slot is never wild, even if NULL_CARD appears in the wild list.
	/// </summary>
	private bool eval_card_wild(int card)
	{
		if (getRank(card) != -1 && isWildCard(card)) {
			return true;
		} else {
			return false;
		}
	}
		
	/// <summary>
	/// Wild slots get suit WILD_CARD + slot index (123 to 127), so no two wild slots share a suit
	/// value and no wild slot shares one with a natural card.
	/// </summary>
	private void get_card_suits(int[] hand, CardVal[] card_val)
	{	
		for (int i=0;i<5;i++)
		{
			if(!eval_card_wild(hand[i]))
			{
				card_val[i].setIsWild(false);
				card_val[i].setSuit(getSuit(hand[i]));
			}else
			{
				card_val[i].setIsWild(true);
				card_val[i].setSuit(WILD_CARD+i);
			}
		}
	}

	/// <summary>
	/// Each wild slot gets rank WILD_CARD + slot index (123 to 127). These values are distinct and
	/// above every natural rank. After sorting, wilds sit in the top slots and empty slots (-1) at
	/// the bottom, so the natural-match helpers can never pair a wild with anything.
	/// </summary>
	private void get_card_face_values(int[] hand, CardVal[] card_val)
	{
		for (int i=0;i<5;i++)
		{
			if(!eval_card_wild(hand[i]))
			{
				card_val[i].setIsWild(false);
				card_val[i].setRank(getRank(hand[i]));
			}else
			{
				card_val[i].setIsWild(true);
				card_val[i].setRank(WILD_CARD+i);
			}
		}
	}
		
	/// <summary>
	/// Sorts the five slots in place by ascending rank with an exchange sort, so any later loop
	/// over card_val sees the sorted order.
	/// </summary>
	private void sort_card_hand(CardVal[] card_val)
	{
		CardVal tempCardVal;
		for (int i=0;i<4;i++)
		{
			for (int j = i+1;j<5;j++)
			{
				if (card_val[i].getRank() > card_val[j].getRank())
				{
					tempCardVal = card_val[i];
					card_val[i] = card_val[j];
					card_val[j] = tempCardVal;
				}
			}
		}
	}

	/// <summary>
	/// Counts up to two pairs among the sorted ranks by comparing adjacent slots from the top down,
	/// so the first pair found is the higher one. After a match both cards are skipped, so trips
	/// count as one pair and quads as two pairs of the same rank. [2,5,5,5,9] gives 1 with rank 5,
	/// [3,3,5,5,5] gives 2 with 5 then 3, and [5,5,5,5,9] gives 2 with 5 and 5.
	/// </summary>
	private int eval_natural_pair(CardVal[] card_val, ref int[] win_face_val1, ref int[] win_face_val2)
	{
		int i,j;
		int num_pair = 0;

		win_face_val1[0] = NULL_CARD;
		win_face_val2[0] = NULL_CARD;

		this.sort_card_hand(card_val);
		i=3;
		j=4;
		while(i>=0 && j >=1 && num_pair<2)
		{
			// Empty slots sort to the bottom, so once i reaches one the remaining comparisons only
			// involve empty slots.
			if(card_val[i].getRank() == NULL_CARD)
			{
				i--;
				j--;
			}else if(card_val[i].getRank()==card_val[j].getRank())
			{
				num_pair++;
				if(num_pair==1)
				{
					win_face_val1[0] = card_val[i].getRank();
				}else
				{
					win_face_val2[0] = card_val[i].getRank();
				}
				// Jumps past both paired cards: j moves to the slot just below the pair and i to
				// the slot below that.
				j=i-1;
				i-=2;
			}else
			{
				i--;
				j--;
			}
		}
		return(num_pair);
	}

	private int countWildCardsInHand(CardVal[] hand)
	{
		int num_wild_cards = 0;
		for(int i=0;i<5;i++)
		{
			if(hand[i].getIsWild())
			{
				num_wild_cards++;
			}
		}
		return(num_wild_cards);
	}

	/// <summary>
	/// Counts slots whose suit and rank both read NULL_CARD.
	/// </summary>
	private int countNullCardsInHand(CardVal[] hand)
	{
		int num_null_cards = 0;
		for(int i=0;i<5;i++)
		{
			if(hand[i].getSuit()==NULL_CARD && hand[i].getRank() == NULL_CARD)
			{
				num_null_cards++;
			}
		}
		return(num_null_cards);
	}

    /// <summary>
    /// True when the hand yields at least one pair and either reported pair rank appears in
    /// constraints. Both cells start at -1, so a cell the pair count leaves unset never matches a
    /// real rank.
    /// </summary>
    private bool eval_card_pair(int[] c, System.Collections.ArrayList constraints)
    {
        int[] win_face_val1 = new int[1] ;
		int[] win_face_val2 = new int[1] ;
		win_face_val1[0] = -1;
		win_face_val2[0] = -1;
        int result = eval_card_pair(c, ref (win_face_val1), ref (win_face_val2)) ;

        if (result > 0)
        {
            foreach (int card in constraints)
            {
                if ((win_face_val1[0] == card) ||
                    (win_face_val2[0] == card))
                {
                    return(true) ;
                }
            }
        }
        return(false) ;
    }

 
	/// <summary>
	/// Returns how many pairs the hand makes with help from wilds and writes the pair ranks into
	/// the two cells. Which branch runs depends on the wild count.
	/// </summary>
	private int eval_card_pair(int[] hand, ref int[] win_face_val1, ref int[] win_face_val2) 
	{
		int num_pairs = 0;
		CardVal[] card_val = new CardVal[5];
		for(int i= 0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		get_card_face_values(hand,card_val);
		 int numWild = this.countWildCardsInHand(card_val);
		switch(numWild)
		{
			case 0:
				num_pairs = eval_natural_pair(card_val,ref win_face_val1, ref win_face_val2);
				clearoutCardVals(card_val);card_val=null;
				return(num_pairs);
			case 1:
				// One wild with two natural pairs keeps the natural result unchanged.
				num_pairs = eval_natural_pair(card_val,ref win_face_val1, ref win_face_val2);
				if(num_pairs==2)
				{
					clearoutCardVals(card_val);card_val=null;
					return(2);
				}
				// One natural pair plus a wild reports two pairs. The second rank is the highest
				// natural rank or, if that equals the pair rank, the natural trips rank or else
				// the highest other rank. Example [5,5,5,9,W]: pair 5, second 9. Example
				// [4,9,9,9,W]: the pair is 9 and the highest natural is also 9, so natural trips
				// give 9.
				if(num_pairs==1)
				{
					win_face_val2[0] = 0;
					for(int j=0; j<5; j++) {
						
						if(!card_val[j].getIsWild()) {
							
							if(card_val[j].getRank() >= win_face_val2[0]) {
								win_face_val2[0] = card_val[j].getRank();
							}
						}
					}
					
					if (win_face_val1[0]==win_face_val2[0]) {
						
						if(!this.eval_natural_3kind(card_val,ref win_face_val2))
						{
							win_face_val2[0] = 0;
							for(int j=0; j<5; j++) {
								
								if(!card_val[j].getIsWild()) {
									
									if(card_val[j].getRank() >= win_face_val2[0] 
									&& card_val[j].getRank()!= win_face_val1[0]) {
										
										win_face_val2[0] = card_val[j].getRank();
									}
								}
							}
						}
					}
					clearoutCardVals(card_val);card_val=null;
					return(2);
				}else
				{
					// Without a natural pair, the wild pairs with the highest natural card.
					// Naturals 2, 5, 8 and J report rank 9 (the jack) and a count of one.
					win_face_val1[0] = 0;
					for(int j=0; j<5; j++) {
						
						if(!card_val[j].getIsWild()) {
							
							if(card_val[j].getRank()>=win_face_val1[0]) {
								win_face_val1[0]=card_val[j].getRank();
							}
						}
					}
					clearoutCardVals(card_val);card_val=null;
					return(1);
				}
			// Two or three wilds report two pairs made from the two highest natural ranks, read in
			// slot order. The >= lets an equal rank push the previous top down, so naturals K, K,
			// 4 report 11 and 11.
			case 2:
			case 3:
				win_face_val1[0] = 0;
				win_face_val2[0] = 0;
				for(int j=0; j<5; j++) {
					
					if(!card_val[j].getIsWild()) {
						if(card_val[j].getRank()>=win_face_val1[0]) {
							win_face_val2[0] = win_face_val1[0];
							win_face_val1[0] = card_val[j].getRank();
						}else if(card_val[j].getRank()>win_face_val2[0]) {
							win_face_val2[0] = card_val[j].getRank();
						}
					}
				}
				clearoutCardVals(card_val);card_val=null;
				return(2);
			// Four or five wilds report WILD_CARD for both pair ranks.
			case 4:
			case 5:
				win_face_val1[0] = WILD_CARD;
				win_face_val2[0] = WILD_CARD;
				clearoutCardVals(card_val);card_val=null;
				return(2);
			default:
				clearoutCardVals(card_val);card_val=null;
				return(0);
		}
	}
		
	/// <summary>
	/// Same check as the overload below, with the kickers discarded.
	/// </summary>
	private bool eval_natural_3kind(CardVal[] card_val, ref int[] win_face_val)
	{
        int[] kickers = new int[2] ;

        return(eval_natural_3kind(card_val, ref win_face_val, kickers)) ;

    }
	/// <summary>
	/// Looks for three equal non-empty ranks in any of the three windows of the sorted hand; the
	/// two cards outside the window are the kickers. Wild slots never match, so only natural trips
	/// count. On failure all outputs become NULL_CARD. Sorted [2,7,7,7,12] hits the middle window:
	/// trips 7, kickers 2 and 12.
	/// </summary>
	private bool eval_natural_3kind(CardVal[] card_val, ref int[] win_face_val, int[] kickers)
	{
        this.sort_card_hand(card_val) ;

		if (card_val[0].getRank()==card_val[1].getRank()
            && card_val[1].getRank()==card_val[2].getRank()
            && card_val[0].getRank()!=NULL_CARD
            && card_val[1].getRank()!=NULL_CARD
            && card_val[2].getRank()!=NULL_CARD)
		{
			win_face_val[0]=card_val[0].getRank();
            kickers[0] = card_val[3].getRank() ;
            kickers[1] = card_val[4].getRank() ;
			return(true);
		}
        if (card_val[1].getRank()==card_val[2].getRank()
            && card_val[2].getRank()==card_val[3].getRank()
            && card_val[1].getRank()!=NULL_CARD
            && card_val[2].getRank()!=NULL_CARD
            && card_val[3].getRank()!=NULL_CARD)
		{
			win_face_val[0]=card_val[1].getRank();
            kickers[0] = card_val[0].getRank() ;
            kickers[1] = card_val[4].getRank() ;
			return(true);
		}
		if (card_val[2].getRank()==card_val[3].getRank()
            && card_val[3].getRank()==card_val[4].getRank()
            && card_val[2].getRank()!=NULL_CARD
            && card_val[3].getRank()!=NULL_CARD
            && card_val[4].getRank()!=NULL_CARD)
		{
			win_face_val[0]=card_val[2].getRank();
            kickers[0] = card_val[0].getRank() ;
            kickers[1] = card_val[1].getRank() ;
			return(true);
		}
		win_face_val[0] = NULL_CARD;
        kickers[0] = NULL_CARD ;
        kickers[1] = NULL_CARD ;
		return(false);
	}

    // Check a five card hand for three of a kind and return the kickers
    private bool eval_card_3kind(int[] hand, ref int[] win_face_val, int[] kickers)
	{

		CardVal[] card_val = new CardVal[5];
		int num_wild;
		int[] dummy_win_face_val1 = new int[1];
		int[] dummy_win_face_val2 = new int[1];
		dummy_win_face_val1[0] = NULL_CARD;
		dummy_win_face_val2[0] = NULL_CARD;
        kickers[0] = NULL_CARD ;
        kickers[1] = NULL_CARD ;

		for(int i= 0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		get_card_face_values(hand,card_val);
		num_wild = this.countWildCardsInHand(card_val);
		switch(num_wild)
		{
			case 0:
                bool result = this.eval_natural_3kind(card_val, ref win_face_val, kickers) ;
				clearoutCardVals(card_val);card_val=null;
				return(result) ;
			// One wild turns any natural pair into trips. When there are two natural pairs,
			// eval_natural_pair reports the higher one first.
			case 1:
				dummy_win_face_val1[0]=dummy_win_face_val2[0]=0;
				if(this.eval_natural_pair(card_val,ref dummy_win_face_val1, ref dummy_win_face_val2)>0)
				{
					// When the second cell is NULL_CARD (a single pair), the first rank is used.
					// When both cells are equal, as with quads, the choice gives the same rank.
					win_face_val[0] = (dummy_win_face_val1[0]>dummy_win_face_val2[0] || dummy_win_face_val2[0]==NULL_CARD) ? dummy_win_face_val1[0] : dummy_win_face_val2[0];
					clearoutCardVals(card_val);card_val=null;
					return(true);
				}else
				{
					clearoutCardVals(card_val);card_val=null;
					return(false);
				}
			// Two wilds always make trips with the highest natural rank. Naturals 3, 9 and 5 give
			// 7, the nine.
			case 2:
				win_face_val[0] = 0;
				for(int j=0; j<5; j++) {

					if(!card_val[j].getIsWild()) {

						if(card_val[j].getRank()>win_face_val[0]) {

							win_face_val[0] = card_val[j].getRank();
						}
					}
				}
				clearoutCardVals(card_val);card_val=null;
				return(true);
			// Three or more wilds report WILD_CARD. In every case with wilds, the kickers stay
			// NULL_CARD.
			case 3:
			case 4:
			case 5:
				win_face_val[0] = WILD_CARD;
				clearoutCardVals(card_val);card_val=null;
				return(true);
			default:
				clearoutCardVals(card_val);card_val=null;
				return(false);
		}
	}


	/// <summary>
	/// Straight test on the sorted hand. Wilds occupy the top numWild slots, so the naturals are
	/// slots 0 to 4-numWild; they must all differ and span at most 4 ranks, with wilds filling the
	/// gaps. The outputs get the lowest and highest natural ranks, which need not be the straight's
	/// ends. Every evaluate path that reaches here first confirms five non-empty slots.
	/// </summary>
	private bool eval_sorted_card_order(CardVal[] card_val, int[] high_card, int[] low_card)
	{
		sort_card_hand(card_val);
		int numWild = this.countWildCardsInHand(card_val);
		switch (numWild)
		{
			case 0:
			case 1:
			case 2:
			case 3:
			    for (int i=4-numWild;i>0;i--) {
			        if (card_val[i].getRank()==card_val[i-1].getRank()) {
			            return(false);
			        }
			    }
				if(card_val[4-numWild].getRank() - card_val[0].getRank() <= 4)
				{
					low_card[0] = card_val[0].getRank();
					high_card[0] = card_val[4-numWild].getRank();
					return(true);
				}else if(card_val[4-numWild].getRank()==12) //check for the highest card is Ace.
				{ 
					if(card_val[3-numWild].getRank()==3 ||card_val[3-numWild].getRank()==2 ||
						card_val[3-numWild].getRank()==1 || card_val[3-numWild].getRank()==0)
					{
						if(card_val[3-numWild].getRank()-card_val[0].getRank() <= 3)   //only four cards, so different by three off.
						{
							low_card[0] = 12;
							high_card[0] = card_val[3-numWild].getRank();
							return(true);
						}
					}
				}
				return(false);
			// Four wilds make a straight with any natural card, and both outputs take its rank.
			case 4:
				for(int i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						low_card[0] = high_card[0] = card_val[i].getRank();
					}
				}
				return(true);
			case 5:
				high_card[0] = WILD_CARD;
				low_card[0] = WILD_CARD;
				return(true);
			default:
				return(false);
		}
	}

    /// <summary>
    /// Variant of the sorted straight test that tolerates empty slots, which have rank -1 and sort
    /// to the front. Empty slots are skipped in the duplicate check, the lowest natural is read at
    /// slot numNull, and the allowed spread shrinks by one per empty slot. Example: one empty slot,
    /// naturals 5, 6, 8 and a wild sort to [-1,3,4,6,W]; 6 - 3 = 3 is within 4 - 1, so the test
    /// passes with low 3 and high 6.
    /// </summary>
    private bool eval_sorted_card_order_with_nulls(CardVal[] card_val, int[] high_card, int[] low_card)
    {
        sort_card_hand(card_val);
        int numWild = this.countWildCardsInHand(card_val);
        int numNull = this.countNullCardsInHand(card_val);
        int i;
        switch (numWild)
        {
            case 0:
            case 1:
            case 2:
            case 3:
                for (i = 4 - numWild; i > 0; i--)
                {
                    if (card_val[i].getRank() == NULL_CARD)
                    {
                        continue;
                    }
                    if (card_val[i].getRank() == card_val[i - 1].getRank())
                    {
                        return (false);
                    }
                }

                int highVal = 4 - numNull;
                int highCardLoc = 4 - numWild;
                int lowCardLoc = numNull;
                if (card_val[highCardLoc].getRank() - card_val[lowCardLoc].getRank() <= highVal)
                {
                    low_card[0] = card_val[lowCardLoc].getRank();
                    high_card[0] = card_val[highCardLoc].getRank();
                    return (true);
                }
                else if (card_val[highCardLoc].getRank() == 12) //check for the highest card is Ace.
                {
                    int lowHighVal = 3 - numNull;
                    int setLowVal = 3 - numNull;
                    if ((card_val[highCardLoc - 1].getRank() <= lowHighVal) &&
                        (card_val[highCardLoc - 1].getRank() - card_val[lowCardLoc].getRank() <= setLowVal))
                    { 
                        // only four cards, so different by three off.
                        low_card[0] = 12;
                        high_card[0] = card_val[highCardLoc - 1].getRank();
                        return (true);
                    }
                }
                return (false);
            case 4:
                for (i = 0; i < 5; i++)
                {
                    if (!card_val[i].getIsWild())
                    {
                        low_card[0] = high_card[0] = card_val[i].getRank();
                    }
                }
                return (true);
            case 5:
                high_card[0] = WILD_CARD;
                low_card[0] = WILD_CARD;
                return (true);
            default:
                return (false);
        }
    }

	/// <summary>
	/// Straight test that respects slot order. After the optional reversal, naturals must rise by
	/// exactly one rank per slot from slot 0 upward, with wilds standing in for the slots between
	/// them. An A, 2, 3, 4, 5 layout in slots 0 to 4 is accepted first as a special case.
	/// </summary>
	private bool eval_unsorted_card_order(CardVal[] card_val, int card_order, int[] high_card, int[] low_card)
	{
		int num_wild = 0;
		int cardValCount = 0;
		int curCardCount = 0;
		// card_order 1 (L_TO_R_EVAL) swaps slots 0 and 4 and slots 1 and 3, so the rest of the
		// method always reads slot 0 as the low end.
		if(card_order==1)
		{
			CardVal tempCardVal = card_val[0];
			card_val[0] = card_val[4];
			card_val[4] = tempCardVal;
			tempCardVal = card_val[1];
			card_val[1] = card_val[3];
			card_val[3] = tempCardVal;
		}

		num_wild = this.countWildCardsInHand(card_val);
		switch(num_wild)
		{
			case 0:
			case 1:
			case 2:
			case 3:
				// Each slot must hold its wheel rank or a wild: ace in slot 0, then 2, 3, 4 and 5.
				// The outputs are the ranks of the last and first natural slots, so an ace in slot
				// 0 reports low 12.
				if(card_val[0].getIsWild() || card_val[0].getRank()==C_A)
				{
					if(card_val[1].getIsWild() || card_val[1].getRank()==C_2)
					{
						if(card_val[2].getIsWild() || card_val[2].getRank()==C_3)
						{
							if(card_val[3].getIsWild() || card_val[3].getRank()==C_4)
							{
								if(card_val[4].getIsWild() || card_val[4].getRank()==C_5)
								{
									cardValCount = 4;
									while(card_val[cardValCount].getIsWild() && cardValCount>=0){cardValCount--;}
									high_card[0] = card_val[cardValCount].getRank();
									cardValCount = 0;
									while(card_val[cardValCount].getIsWild() && cardValCount<=4){cardValCount++;}
									low_card[0] = card_val[cardValCount].getRank();
									return(true);
								}
							}
						}
					}
				}
				
				// Walks the natural cards from the top slot down, pairing each with the next
				// natural below it; their rank gap must equal their slot gap. Slots holding 3, W,
				// 5, 6, 7 (ranks 1, W, 3, 4, 5) pass: 7 over 6 and 6 over 5 differ by one, and 5
				// over 3 differs by 2 ranks across 2 slots.
				cardValCount = 4;
                for (;curCardCount>=0;curCardCount--) 
                {
                    for (;card_val[cardValCount].getIsWild() && cardValCount>=1;cardValCount--) {}
                    curCardCount = cardValCount - 1;
					for (;card_val[curCardCount].getIsWild() && curCardCount>=0;curCardCount--) {}

                    if (card_val[cardValCount].getRank() - card_val[curCardCount].getRank() != cardValCount - curCardCount
                        && cardValCount>=1 && curCardCount>=0)
                    {
                        return(false);
                    }
					cardValCount--;
				}
				// high_card takes the rank of the highest natural slot and low_card the rank of
				// the lowest.
				cardValCount = 4;
				while(card_val[cardValCount].getIsWild() && cardValCount>=0){cardValCount--;}
				high_card[0] = card_val[cardValCount].getRank();
				cardValCount = 0;
				while(card_val[cardValCount].getIsWild()  && cardValCount<=4){cardValCount++;}
				low_card[0] = card_val[cardValCount].getRank();
				return(true);
			// Four wilds: both outputs take the single natural rank.
			case 4:
				cardValCount = 0;
				for(int i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						low_card[0] = high_card[0] = card_val[i].getRank();
					}
				}
				return(true);
			case 5:
				high_card[0] = WILD_CARD;
				low_card[0] = WILD_CARD;
				return(true);
			default:
				return(false);
		}
	}

	/// <summary>
	/// Copies the hand into fresh CardVal slots, sets both outputs to NULL_CARD, and hands off to
	/// the sorted or slot-order straight test; the slots are cleared afterwards.
	/// </summary>
	private bool eval_card_order(int[] hand, int card_order, int[] high_card, int[] low_card)
	{
		CardVal[] card_val = new CardVal[5];
		
		low_card[0] = NULL_CARD;
		high_card[0] = NULL_CARD;

		for(int i= 0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		get_card_face_values(hand,card_val);
		if(card_order == SORT_BEFORE_EVAL)
		{
            bool result = eval_sorted_card_order(card_val, high_card, low_card) ;
			clearoutCardVals(card_val);card_val=null;
			return(result) ;
		}else
		{
            bool result = eval_unsorted_card_order(card_val, card_order, high_card, low_card) ;
			clearoutCardVals(card_val);card_val=null;
			return(result) ;
		}
	}

    /// <summary>
    /// Same as eval_card_order except that the sorted path uses the test that tolerates empty
    /// slots; the slot-order path is unchanged.
    /// </summary>
    private bool eval_card_order_with_nulls(int[] hand, int card_order, int[] high_card, int[] low_card)
    {
        CardVal[] card_val = new CardVal[5];

        low_card[0] = NULL_CARD;
        high_card[0] = NULL_CARD;

        for (int i = 0; i < 5; i++)
        {
            card_val[i] = new CardVal();
        }
        get_card_face_values(hand, card_val);
        if (card_order == SORT_BEFORE_EVAL)
        {
            bool result = eval_sorted_card_order_with_nulls(card_val, high_card, low_card);
            clearoutCardVals(card_val); card_val = null;
            return (result);
        }
        else
        {
            bool result = eval_unsorted_card_order(card_val, card_order, high_card, low_card);
            clearoutCardVals(card_val); card_val = null;
            return (result);
        }
    }
		
	/// <summary>
	/// Drops every slot reference; callers also null their own array variable afterwards.
	/// </summary>
	private void clearoutCardVals(CardVal[] card_val)
    {
        for (int i = 0 ; i < card_val.Length ; i++)
        {
            card_val[i] = null ;
        }
    }

    /// <summary>
    /// Flush test on suit-filled slots. With no wilds, all five suits must match, and that suit
    /// goes to win_suit. With one, two or three wilds, the slots go to the natural four-of-a-kind,
    /// trips and pair helpers respectively, which write win_suit. Four wilds take the lone
    /// natural's suit; five report WILD_CARD.
    /// </summary>
    private bool eval_card_flush(int[] hand, int[] win_suit)
	{
        int i ;
		int num_wild = 0;
		int[] win_suit_ret = new int[1];
		CardVal[] card_val = new CardVal[5];
		for(i=0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		win_suit[0] = NULL_CARD;
		win_suit_ret[0] = 0;
		get_card_suits(hand, card_val);
		// Any empty slot rules out a flush.
		if(!havefivecards(hand))
		{
			clearoutCardVals(card_val);
                    card_val = null;
			return(false);
		}
		num_wild = this.countWildCardsInHand(card_val);
		switch(num_wild)
		{
			case 0:
				if(card_val[0].getSuit()==card_val[1].getSuit() 
					&& card_val[1].getSuit()==card_val[2].getSuit() 
					&& card_val[2].getSuit()==card_val[3].getSuit()
					&& card_val[3].getSuit()==card_val[4].getSuit())
				{
					win_suit[0] = card_val[0].getSuit();
					clearoutCardVals(card_val);
                        card_val = null;
					return(true);
				}
				clearoutCardVals(card_val);
                    card_val = null;
				return(false);
			case 1:
				bool hr = this.eval_natural_4kind(card_val,ref win_suit);
				clearoutCardVals(card_val);
                    card_val = null;
				return(hr);
			case 2:
				bool result1 = eval_natural_3kind(card_val,ref win_suit);
				clearoutCardVals(card_val); 
					card_val = null;
				return(result1);
			case 3:
				if(eval_natural_pair(card_val,ref win_suit, ref win_suit_ret)>0)
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(true);
				}else
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(false);
				}
			case 4:
				for(i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						win_suit[0] = card_val[i].getSuit();
					}
				}
				clearoutCardVals(card_val);
                card_val = null;
				return(true);
			case 5:
				win_suit[0] = WILD_CARD;
				clearoutCardVals(card_val);
                card_val = null;
				return(true);
			default:
				clearoutCardVals(card_val);
                    card_val = null;
				return(false);
		}
	}

	/// <summary>
	/// Strict flush test: all five slots must be non-empty and share the suit of the first, and the
	/// first empty slot returns false. A suit of -1 means "not yet set".
	/// </summary>
	private bool evalFlush(int[] c, bool holdOnly)
	{
		int suit = -1;
		for(int i=0;i<5;i++)
		{
			if(getRank(c[i])==-1)
			{
				return(false);
			}
			if(suit==-1)
			{
				suit = getSuit(c[i]);
			}else if(suit!=getSuit(c[i]))
			{
				return(false);
			}
		}
		return(true);
	}

	/// <summary>
	/// Partial flush test: empty slots are skipped and every remaining card must share one suit,
	/// which is written to win_suit. suit starts at NULL_CARD, which no real suit equals, so the
	/// first non-empty card sets it. An all-empty hand returns true with win_suit still NULL_CARD.
	/// </summary>
	private bool evalFlushWithNull(int[] c, int[] win_suit)
	{
		int suit = -1;
		win_suit[0] = NULL_CARD;
		for(int i=0;i<5;i++)
		{
			if(getRank(c[i])==NULL_CARD)
			{
				continue;
			}
			if(suit==NULL_CARD)
			{
				suit = getSuit(c[i]);
				win_suit[0] = suit;
			}else if(suit!=getSuit(c[i]))
			{
				return(false);
			}
		}
		return(true);
	}

	/// <summary>
	/// True when the highest non-ace rank among the non-empty slots is at most 3 (a 5). It checks
	/// neither for duplicates nor for an ace being present, so an all-ace hand gives hi 0 and
	/// returns true.
	/// </summary>
	private bool isAceLoStraight(int[] c, bool holdOnly)
	{
		int hi = getHi(c,holdOnly,NO_ACE);
		if(hi<=3)
			return(true);
		else
			return(false);
	}
		
	/// <summary>
	/// Looks for four equal non-empty ranks in sorted slots 0 to 3 or 1 to 4; wild slots never
	/// match. On failure the output is NULL_CARD.
	/// </summary>
	private bool eval_natural_4kind(CardVal[] card_val, ref int[] win_face_val)
	{
		this.sort_card_hand(card_val);
		if (card_val[0].getRank()==card_val[1].getRank()
            && card_val[1].getRank()==card_val[2].getRank()
            && card_val[2].getRank()==card_val[3].getRank()
            && card_val[0].getRank()!=NULL_CARD
            && card_val[1].getRank()!=NULL_CARD
            && card_val[2].getRank()!=NULL_CARD
            && card_val[3].getRank()!=NULL_CARD)
		{
			win_face_val[0]=card_val[0].getRank();
			return(true);
		}
        if (card_val[1].getRank()==card_val[2].getRank()
            && card_val[2].getRank()==card_val[3].getRank()
            && card_val[3].getRank()==card_val[4].getRank()
            && card_val[1].getRank()!=NULL_CARD
            && card_val[2].getRank()!=NULL_CARD
            && card_val[3].getRank()!=NULL_CARD
            && card_val[4].getRank()!=NULL_CARD)
		{
			win_face_val[0]=card_val[1].getRank();
			return(true);
		}
		win_face_val [0] = NULL_CARD;
		return(false);
	}
	/// <summary>
	/// Four of a kind with help from wilds. A wild-free hand needs natural quads; one wild needs
	/// natural trips; two wilds need any natural pair, reporting the higher pair; three take the
	/// highest natural rank; four or five report WILD_CARD.
	/// </summary>
	private bool eval_card_4kind(int[] hand, ref int[] win_face_val)
	{
		int num_wild = 0;
		int[] win_face_val_ret = new int[1];
		CardVal[] card_val = new CardVal[5];
		for(int i= 0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		win_face_val_ret[0] = NULL_CARD;
		win_face_val[0] = NULL_CARD;

		get_card_face_values(hand,card_val);
		num_wild = this.countWildCardsInHand(card_val);
		switch(num_wild)
		{
			case 0:
				bool hr = eval_natural_4kind(card_val,ref win_face_val);
				clearoutCardVals(card_val);
                card_val = null;
				return(hr);
			case 1: 
				bool hr1 = eval_natural_3kind(card_val,ref win_face_val);
				clearoutCardVals(card_val);
                    card_val = null;
				return(hr1);
			case 2: 
				if(eval_natural_pair(card_val,ref win_face_val,ref win_face_val_ret)>0)
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(true);
				}else
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(false);
				}
			// Three wilds join the best natural card, so naturals 4 and Q report 10.
			case 3:
				win_face_val[0] = 0;
				for(int i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						if(card_val[i].getRank() > win_face_val[0])
						{
							win_face_val[0] = card_val[i].getRank();
						}
					}
				}
				clearoutCardVals(card_val);
                card_val = null;
				return(true);	
			case 4:
			case 5:
				win_face_val[0] = WILD_CARD;
				clearoutCardVals(card_val);
                    card_val = null;
				return(true);
			default:
				clearoutCardVals(card_val);
                    card_val = null;
				return(false);
		}
	}

    /// <summary>
    /// Succeeds when the quad rank, or a WILD_CARD result, is in ranks and, if kickers is given, at
    /// least one natural card of another rank is in kickers. The first matching entry in ranks
    /// decides the result either way. Four aces with a 3 against kickers {2,3,4} pass: 12 is listed
    /// and the 3 (rank 1) is a kicker. Four wilds plus a 3 also pass, because WILD_CARD matches and
    /// the 3 is checked.
    /// </summary>
    private bool eval_card_4kind(int[] hand, System.Collections.ArrayList ranks, System.Collections.ArrayList kickers)
    {
        
        int[] win_face_val = new int[1] ;
        win_face_val[0] = -1 ;
        if (eval_card_4kind(hand, ref(win_face_val)))
        {
            foreach (int rank in ranks)
            {
                if ((win_face_val[0] == rank) ||
                    (win_face_val[0] == WILD_CARD))
                {
					if (kickers==null)
					{
						return(true) ;
					}
                    // We have four of a kind.  Are the kickers OK?
                    for(int i = 0 ; i < 5 ; i++)
                    {
                        int curRank = getRank(hand[i]) ;
                        // Any natural card that is not of the quad rank is checked as a kicker. A
                        // wild card is never counted as a kicker.
                        if (curRank != win_face_val[0] && !isWildCard(hand[i]))
                        {
							for (int j=0;j<kickers.Count;j++)
							{
                            	if ((curRank == (int) kickers[j]) ||
                                	(curRank == WILD_CARD))
                            	{
                                	return(true) ;
                            	}
							}
                        }
                    }
					return(false) ;
                }
            }
        }
        return(false) ;
    }

	/// <summary>
	/// Any quads from orBetterRank up to ace, or a WILD_CARD result.
	/// </summary>
	private bool eval_card_4kind(int[] hand, int orBetterRank)
	{
		int[] win_face_val = new int[1] ;
        win_face_val[0] = -1 ;
        return(eval_card_4kind(hand, ref(win_face_val), orBetterRank, (int) C_A)) ;
	}


    private bool eval_card_4kind(int[] hand, int orBetterRank, int orLessRank)
	{
		int[] win_face_val = new int[1] ;
        win_face_val[0] = -1 ;
        return(eval_card_4kind(hand, ref(win_face_val), orBetterRank, orLessRank)) ;
	}

    /// <summary>
    /// &amp;&amp; binds tighter than ||, so a WILD_CARD result passes whatever the range. Otherwise
    /// the quad rank must lie between orBetterRank and orLessRank inclusive.
    /// </summary>
    private bool eval_card_4kind(int[] hand, ref int[] win_face_val, int orBetterRank, int orLessRank)
    {

        if (eval_card_4kind(hand, ref (win_face_val)))
        {
            if ((win_face_val[0] >= orBetterRank) &&
                (win_face_val[0] <= orLessRank) ||
               (win_face_val[0] == WILD_CARD))
            {
                return (true);
            }
        }
        return (false);
    }

    /// <summary>
    /// Needs quads in range plus another card whose rank is in kickers. Unlike the list-based
    /// overload, wild cards are not excluded from the kicker check here, so a wild card is judged
    /// by its printed rank.
    /// </summary>
    private bool eval_card_4kind(int[] hand, int orBetterRank, int orLessRank, int[] kickers)
    {
        int[] win_face_val = new int[1] ;
        win_face_val[0] = -1 ;
        if (eval_card_4kind(hand, ref (win_face_val), orBetterRank, orLessRank))
        {
            for (int i = 0 ; i < 5 ; i++)
            {
                int curRank = getRank(hand[i]) ;
                if (curRank != win_face_val[0])
                {
                    for (int j = 0 ; j < kickers.Length ; j++)
                    {
                        if ((curRank == kickers[j]) ||
                            (curRank == WILD_CARD))
                        {
                            return (true);
                        }
                    }
                }
            }
        }
        return (false);
    }
    
    /// <summary>
    /// The range runs from orBetterRank up to the ace.
    /// </summary>
    private bool eval_card_4kind(int[] hand, int orBetterRank, int[] kickers)
    {
        return(this.eval_card_4kind(hand, orBetterRank, C_A, kickers)) ;
    }
		
	/// <summary>
	/// Five of a kind always needs at least one wild. One wild needs natural quads, two need
	/// natural trips, and three need a natural pair, reporting its higher rank. Four wilds take the
	/// highest natural rank and five report WILD_CARD. A wild-free hand returns false with
	/// NULL_CARD.
	/// </summary>
	private bool eval_card_5kind(int[] hand, ref int[] win_face_val)
	{
		int num_wild = 0;
		int[] win_face_val_ret = new int[1];
		CardVal[] card_val = new CardVal[5];
		for(int i= 0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		win_face_val[0] = NULL_CARD;
		win_face_val_ret[0] = NULL_CARD;
		get_card_face_values(hand,card_val);
		num_wild = this.countWildCardsInHand(card_val);
		switch(num_wild)
		{
			case 0:
				clearoutCardVals(card_val);
                card_val = null;
				return(false);
			case 1: 
				bool hr = eval_natural_4kind(card_val,ref win_face_val);
				clearoutCardVals(card_val);
                    card_val = null;
				return(hr);
			case 2:
				bool result = eval_natural_3kind(card_val,ref win_face_val);
				clearoutCardVals(card_val);
                    card_val = null;
				return(result);
			case 3:
				bool result1 = eval_natural_pair(card_val,ref win_face_val, ref win_face_val_ret)>0;
				clearoutCardVals(card_val);
                	card_val = null;
				if(result1)
				{
					return(true);
				}else
				{
					return(false);
				}
			case 4:
				win_face_val[0] = 0;
				for(int i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						if(card_val[i].getRank() > win_face_val[0])
						{
							win_face_val[0] = card_val[i].getRank();
						}
					}
				}
				clearoutCardVals(card_val);
                card_val = null;
				return(true);	
			case 5:
				win_face_val[0] = WILD_CARD;
				clearoutCardVals(card_val);
                    card_val = null;
				return(true);
			default:
				clearoutCardVals(card_val);
                    card_val = null;
				return(false);
		}
	}
	/// <summary>
	/// With no wilds, passes when at most two suits appear and one of them holds exactly four
	/// cards, whose suit index goes to win_suit. With one or two wilds, the slots go to the natural
	/// trips or pair helper. With three or four wilds, a natural card's suit is reported.
	/// </summary>
	private bool eval_card_4toa_flush(int[] hand, int[] win_suit)
	{
		int num_wild = 0;
		int i;
		int[] win_suit_ret = new int[1];
		CardVal[] card_val = new CardVal[5];
		int num_suits = 0;
		for(i=0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		win_suit[0] = NULL_CARD;
		win_suit_ret[0] = 0;
		get_card_suits(hand, card_val);

		num_wild = this.countWildCardsInHand(card_val);
		int[] suits = new int[4];
        num_suits = 0 ;
        // Tallies the cards per suit index, 0 to 3, and counts how many distinct suits appear.
        for (i=0;i<5;i++) {
            int suitValue = card_val[i].getSuit();
			if(suits[suitValue]==0) num_suits++;
			suits[suitValue]++;
		}

		switch(num_wild)
		{
			case 0:
				// Four hearts and a club give suits[2] = 4 across two suits, so win_suit becomes
				// 2.
				if(num_suits<=2)
				{
					for(i=0;i<4;i++)
					{
						if(suits[i]==4)
						{
							win_suit[0] = i;
							clearoutCardVals(card_val);
                                card_val = null;
							return(true);
						}
					}
				}
				clearoutCardVals(card_val);
                card_val = null;
				return(false);
			case 1:
				bool hr = eval_natural_3kind(card_val,ref win_suit);
				clearoutCardVals(card_val);
                    card_val = null;
				return(hr);
			case 2:
				if(eval_natural_pair(card_val,ref win_suit, ref win_suit_ret)>0)
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(true);
				}else
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(false);
				}
			case 3:
			case 4:
				for(i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						win_suit[0] = card_val[i].getSuit();
					}
				}
				clearoutCardVals(card_val);
                    card_val = null;
				return(true);
			case 5:
				win_suit[0] = WILD_CARD;
				clearoutCardVals(card_val);
                    card_val = null;
				return(true);
			default:
				clearoutCardVals(card_val);
                   card_val =  null;
				return(false);
		}
	}
		
	/// <summary>
	/// Full house with help from wilds, reporting the trips rank and the pair rank through the two
	/// cells.
	/// </summary>
	private bool eval_card_fullhouse(int[] hand, int[] win_3kind, int[] win_pair)
	{
		int num_wild = 0;
		int tmp = -1;
		int[] win_face_val1 = new int[1];
		int[] win_face_val2 = new int[1];
		CardVal[] card_val = new CardVal[5];
		for(int i= 0;i<5;i++)
		{
			card_val[i] = new CardVal();
		}
		win_face_val1[0] = NULL_CARD;
		win_face_val2[0] = NULL_CARD;
		get_card_face_values(hand,card_val);
		num_wild = this.countWildCardsInHand(card_val);
		switch(num_wild)
		{
			// Wild-free hands need natural trips plus two pairs from eval_natural_pair; the pair
			// is whichever pair rank differs from the trips. [5,5,5,5,9] reports trips 5 and pairs
			// 5 and 5, so the inequality test rejects it. [3,3,5,5,5] gives trips 5 and pairs 5
			// and 3, so the pair is 3.
			case 0:
				if(eval_natural_3kind(card_val,ref win_3kind))
				{
					int num_pairs;
					if((num_pairs=this.eval_natural_pair(card_val,ref win_face_val1, ref win_face_val2))==2)
					{
						if(win_3kind[0] != win_face_val1[0] || win_3kind[0]!=win_face_val2[0])
						{
							win_pair[0] = (win_3kind[0]!=win_face_val1[0])? win_face_val1[0] : win_face_val2[0];
							clearoutCardVals(card_val);
                                card_val = null;
							return(true);
						}
					}
				} 
				clearoutCardVals(card_val);
                    card_val = null;
				return(false);
			// One wild: natural trips plus any other card make a full house, with the last other
			// natural becoming the pair. Otherwise two natural pairs work, with the higher
			// becoming trips, so [3,3,9,9,W] gives trips 9 and pair 3.
			case 1:
				if(eval_natural_3kind(card_val,ref win_3kind))
				{
					for(int i=0; i<5; i++) {
						
						if(!card_val[i].getIsWild() && card_val[i].getRank()!=win_3kind[0]) {
							
							win_pair[0] = card_val[i].getRank();
						}
					}
					clearoutCardVals(card_val);
                    card_val = null;
					return(true); 
				}else if(eval_natural_pair(card_val,ref win_face_val1, ref win_face_val2)==2)
				{
					if(win_face_val1[0] > win_face_val2[0])
					{
						win_3kind[0] = win_face_val1[0];
						win_pair[0] = win_face_val2[0];
					}else
					{
						win_3kind[0] = win_face_val2[0];
						win_pair[0] = win_face_val1[0];
					}
					clearoutCardVals(card_val);
                    card_val = null;
					return(true); 
				}
				else
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(false);
				}
			// Two wilds: any natural pair qualifies. The pair starts as the first pair rank and
			// the trips as a natural of neither pair rank, then the higher of the two becomes
			// trips. [4,4,9,W,W] gives trips 9, pair 4. [4,4,4,W,W] has no third rank, so
			// win_3kind keeps evaluate's -1 and the swap yields trips 4, pair -1.
			case 2:
				if(eval_natural_pair(card_val,ref win_face_val1, ref win_face_val2)>0)
				{
					win_pair[0] = win_face_val1[0];
					for(int i=0; i<5; i++) {
				
        	            if(card_val[i].getIsWild() && card_val[i].getRank()==win_face_val1[0]) {
							win_pair[0] = win_face_val2[0];
						}
						if(!card_val[i].getIsWild() 
							&& card_val[i].getRank()!=win_face_val1[0] 
                	        && card_val[i].getRank()!=win_face_val2[0]) {
						
							win_3kind[0] = card_val[i].getRank();
						}
					}
					if(win_pair[0]>win_3kind[0])
					{
						tmp = win_pair[0];
						win_pair[0] = win_3kind[0];
						win_3kind[0] = tmp;
					}
					clearoutCardVals(card_val);
                    card_val = null;
					return(true);
				}else
				{
					clearoutCardVals(card_val);
                    card_val = null;
					return(false);
				}
			// Three wilds with two naturals: the higher natural becomes trips and the lower the
			// pair. Equal naturals give both the same rank.
			case 3:
				win_3kind[0] = win_pair[0] = 0;
				for(int i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						if(card_val[i].getRank()>=win_3kind[0])
						{
							win_pair[0] = win_3kind[0];
							win_3kind[0] = card_val[i].getRank();

						}else if(card_val[i].getRank() > win_pair[0])
						{
							win_pair[0] = card_val[i].getRank();
						}
					}
				}
				clearoutCardVals(card_val);
                    card_val = null;
				return(true);
			// Four wilds: trips is the natural rank and the pair is WILD_CARD.
			case 4:
				for(int i=0;i<5;i++)
				{
					if(!card_val[i].getIsWild())
					{
						win_3kind[0] = card_val[i].getRank();
						win_pair[0] = WILD_CARD;
					}
				}
				clearoutCardVals(card_val);
                    card_val = null;
				return(true);
			case 5:
				win_3kind[0] = WILD_CARD;
				win_pair[0] = WILD_CARD;
				clearoutCardVals(card_val);
                    card_val = null;
				return(true);
			default:
				clearoutCardVals(card_val);
                    card_val = null;
				return(false);
		}
	}
		
	/// <summary>
	/// Clears the QQ fields, then accepts any four of a kind, leaving isQQ false. Failing that,
	/// trips of rank C_T or lower go to eval_card_3kind_QQ for the sum rule.
	/// </summary>
	private bool eval_card_4kind_QQ(int[] hand, ref int[] win_face_val)
	{
		isQQ = false;
		card1QQ = -1;
		card2QQ = -1;
        int[] winCard = new int[2] ;

		if(eval_card_4kind(hand, ref(win_face_val)))
		{
			return(true);
		}

		win_face_val[0] = 1;
		if (!eval_card_3kind(hand, ref (win_face_val), winCard))
        {
            return(false) ;
        }

        // Three or more wilds report WILD_CARD (123), which this bound also rejects.
        if (win_face_val[0] > C_T)
        {
            return(false) ;
        }
        
        return(eval_card_3kind_QQ(hand, ref (win_face_val))) ;
	}
	
	
	/// <summary>
	/// Same flow for quad 2s, 3s or 4s (a WILD_CARD result included), or otherwise trips of those
	/// ranks. The loop adds ranks 0 to 2.
	/// </summary>
	private bool eval_card_4kind234_QQ(int[] hand, ref int[] win_face_val)
	{

		isQQ = false;
		card1QQ = -1;
		card2QQ = -1;
		System.Collections.ArrayList ranks1 = new System.Collections.ArrayList(9) ;
		System.Collections.ArrayList kickers1 = null ;
		int[] winCard = new int[2] ;
		for(int i=C_2;i<=C_4;i++)
		{
			ranks1.Add(i);
		}
		if (eval_card_4kind(hand, ranks1, kickers1))
		{
			return(true);
		}

		win_face_val[0] = 1;
		if (!eval_card_3kind(hand, ref (win_face_val), winCard))
		{
			return(false);
		}

		if (win_face_val[0] > C_4)
		{
			return(false);
		}
        
		return(eval_card_3kind_QQ(hand, ref (win_face_val))) ;
	}
		
	/// <summary>
	/// Same flow for quads of 5 through K, or otherwise trips of 5 through 10 before the sum rule.
	/// </summary>
	private bool eval_card_4kind5thruK_QQ(int[] hand, ref int[] win_face_val) 
	{
		isQQ = false;
		card1QQ = -1;
		card2QQ = -1;
		System.Collections.ArrayList ranks1 = new System.Collections.ArrayList(9) ;
		System.Collections.ArrayList kickers1 = null ;
		int[] winCard = new int[2] ;
		for(int i=C_5;i<=C_K;i++)
		{
			ranks1.Add(i);
		}
		if (eval_card_4kind(hand, ranks1, kickers1))
		{
			return(true);
		}

		win_face_val[0] = 1;


        if (!eval_card_3kind(hand, ref (win_face_val), winCard))
        {
            return(false) ;
        }

		if (win_face_val[0] < C_5)
		{
			return(false);
		}

        if (win_face_val[0] > C_T)
        {
            return(false) ;
        }
        
        return(eval_card_3kind_QQ(hand, ref (win_face_val))) ;
	}
	
	/// <summary>
	/// Recomputes the trips, then adds up the face values of the cards not of the trips rank. When
	/// a card after the first brings the running sum to the trips' face value (rank + 2), isQQ is
	/// set and the slot indices of the first such card and the current one are stored. Trips of 7s
	/// (rank 5) with a 3 and a 4 sum to 7 = 5 + 2, so the result is true.
	/// </summary>
	private bool eval_card_3kind_QQ(int[] hand, ref int[] win_face_val)
	{
        int[] winCard = new int[2] ;
		if (!eval_card_3kind(hand, ref (win_face_val), winCard))
        {
            return(false) ;
        }

        if (win_face_val[0] > C_T)
        {
            return(false) ;
        }
        
        int sum = 0 ;
        int card1 = -1 ;
        int card2 = -1 ;
		// The comparison uses each card's printed rank, wild cards included, because getRank is
		// applied to the raw card value.
		for(int i=0;i<5;i++)
		{
		    if (getRank(hand[i]) == win_face_val[0])
		    {
		        continue ;
		    }
	        int newVal = getRank(hand[i]) ;
            // An ace counts 1. Other cards count their face value, rank + 2, so a ten (rank 8)
            // adds 10 and a jack adds 11.
            if (newVal == C_A)
            {
                sum += 1 ;
            }
            else
            {
                sum += newVal + 2 ;
            }
            if (card1 == -1)
            {
                // Writes the chosen slot indices and the running sum to the Unity console.
                Debug.Log("C1:" + i);
                card1 = i ;
            }
            else
            {
                Debug.Log("C2:" + i) ;
                card2 = i ;
                Debug.Log ("Sum:" + sum) ;
                if (sum == win_face_val[0] + 2)
                {
                    isQQ = true;
                    card1QQ = card1;
                    card2QQ = card2;
                    return(true) ;
                }
            }
        }
        return(false) ;
	}
}
