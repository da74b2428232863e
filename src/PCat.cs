using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Card codes pack suit and rank as suit*13 + rank, with suits 0..3 and ranks 0 (deuce) through 12
/// (ace). For example, JACK_CLUBS = 1*13 + 9 = 22. Each evaluator takes one five-entry hand and
/// reports whether it fits one paying category.
/// </summary>
public class PCat {

	public const int C_SPADE = 0; 
	public const int C_CLUB  = 1;
	public const int C_HEART = 2;
	public const int C_DIAM  = 3;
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
	
	public const int JACK_SPADES = 9; 
	public const int JACK_CLUBS = 22;
	
	/// <summary>
	/// An empty hand position. C# keeps the sign of the dividend in %, so getRank(-1) is -1, and
	/// every rank test against -1 or NULL_CARD uses that.
	/// </summary>
	public const int  NULL_CARD = -1;
	
	/// <summary>
	/// A wild card's rank and suit are set to 123 + position, so they are 123..127. These sort
	/// above every natural rank (at most 12). When a result is made entirely of wilds, WILD_CARD is
	/// reported in place of a rank or suit.
	/// </summary>
	public const int WILD_CARD = 123;
	public const int JOKER = 52;

	//sort orders:
	protected const int SORT_BEFORE_EVAL = 0;
	protected const int L_TO_R_EVAL = 1;
	protected const int R_TO_L_EVAL = 2;
	protected const int NO_ACE = 0;
	protected const int WITH_ACE = 1;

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
	/// These are the card codes that count as wild for the current call. They are refilled on every
	/// evaluate call, so a previous call's wild set never carries over.
	/// </summary>
	ArrayList wildcards;
	
	
	
	public PCat() {
		wildcards = new ArrayList();
	}
	
	/// <summary>
	/// Returns true when hand c is in category evaltype, with the codes in wc counted as wild.
	/// Single-element arrays act as out parameters for the helper results. Any evaltype without a
	/// case returns false.
	/// </summary>
	public bool evaluate (int[] c, int[] wc, int evaltype) {	
		int i;
	
		int [] gred_1_val = new int[1];
		int [] max_win = new int[1];
		int [] min_win = new int[1];
		int [] face_win1 = new int[1];
		int [] face_win2 = new int[1];
		int [] suit_win = new int[1];
		
		face_win2[0] = -1;
		face_win1[0] = -1;
		suit_win[0] = 0; 
		int [] win_type = new int[2];
		
		// The list is cleared before refilling because the same instance is reused across calls.
		wildcards.Clear();

		for (i=0; i < wc.Length; i++){
			wildcards.Add(wc[i]);
		}
		
		switch (evaltype) {
	  
		case PCAT_RF:	//Royal Flush	 evaluator
		case PCAT_RF_WILD:
			{
				if (!havefivecards(c)) return false;
				if (eval_card_flush(c, suit_win)){
					if (eval_card_order(c, SORT_BEFORE_EVAL, max_win, min_win)){
						//Royal mins are Ace with max at a 10
						if (min_win[0] >= 8 && max_win[0] >= 8) {
							return true;
						}
					}
				}
			}
			return false;

		case PCAT_SF:	//Straight or Royal Flush	 evaluator
			{
				if (!havefivecards(c)) return false;
				if (eval_card_flush(c, suit_win)){
					if (eval_card_order(c, SORT_BEFORE_EVAL, max_win, min_win)){
						return true;
					}
				}
			}
			return false;

		// The kicker is looked for among the cards whose rank differs from the four-of-a-kind
		// rank.
		case PCAT_4KAKick:	//4 kind with kicker including an ACE evaluator
								 //there is no sort before this eval (for compatibility with existing games)
			{
				ArrayList rankok = new ArrayList(1);
				ArrayList kickers = new ArrayList(3);
				if (!havefivecards(c)) return false;
				
				rankok.Add(  C_A );
				kickers.Add(  C_2 );
				kickers.Add(  C_3 );
				kickers.Add(  C_4 );
				return eval_card_4kind(c, rankok, kickers);
			}

		case PCAT_4K234Kick: //4 kind of 2s, 3s, or 4s with a 2, 3, 4 or Ace kicker evaluator
								 //there is no sort before this eval (for compatibility with existing games)
			{
				ArrayList rankok = new ArrayList(3);
				ArrayList kickers = new ArrayList(4);
				if (!havefivecards(c)) return false;
				
				rankok.Add(  C_2 );
				rankok.Add(  C_3 );
				rankok.Add(  C_4 );
				kickers.Add(  C_2 );
				kickers.Add(  C_3 );
				kickers.Add(  C_4 );
				kickers.Add(  C_A );
				return eval_card_4kind(c, rankok, kickers);
			}

		// Kickers are null here, so eval_card_4kind returns true as soon as the rank matches. The
		// jacks-through-kings and deuces-through-tens cases below pass null as well.
		case PCAT_4KAces:	//4 kind - Aces Only evaluator
			{
				ArrayList rankok = new ArrayList(1);
				ArrayList kickers = null;
				rankok.Add(  C_A );
				
				return eval_card_4kind(c, rankok, kickers);
			}

		case PCAT_4K234:	//4 kind - 2s, 3s, or 4s only evaluator
			{
				ArrayList rankok = new ArrayList(3);
				ArrayList kickers = null;
				
				rankok.Add(  C_2 );
				rankok.Add(  C_3 );
				rankok.Add(  C_4 );
				return eval_card_4kind(c, rankok, kickers);
			}

		case PCAT_4K5thruK:	//4 kind - 5s through ks only evaluator
			{
				ArrayList rankok = new ArrayList(9);
				ArrayList kickers = null;
				for (int i2= C_5 ; i2 <= C_K; i2++) 
					rankok.Add(  i2 );
				return eval_card_4kind(c, rankok, kickers);
				
			}
		case PCAT_FH:	//Full House - in any order evaluator
			
			if (!havefivecards(c)) return false;
			int[] win_3kind = new int[1];
			int[] win_pair = new int[1];
			 win_3kind[0] = -1;
			 win_pair[0] = -1;
				
			if (eval_card_fullhouse(c, win_3kind, win_pair)) return true;
			return false;


		case PCAT_FL:	//Flush - only evaluator
			if (eval_card_flush(c, suit_win))return true;
			return false;

		case PCAT_ST:	//Straight - in any order evaluator
			if (!havefivecards(c)) return false;
			if (eval_card_order(c, SORT_BEFORE_EVAL, max_win, min_win)) return true;
			return false;

		case PCAT_3K:	//Three of a kind - in any order evaluator
			// Three of a kind is decided from the return value alone. gred_1_val and win_type only
			// collect the matched rank and the kickers.
			gred_1_val[ 0] = 1;
			return eval_card_3kind(c, gred_1_val, win_type);

		case PCAT_2P:	//Two Pair - in any order evaluator
			gred_1_val[0] = 1;

			// A count of exactly 2 is required. With wilds, the pair helper also reports 2 for
			// hands that would rank higher than two pair.
			if (eval_card_pair(c, gred_1_val,face_win2) == 2) 
				return true;
			return false;

		case PCAT_JB:	//Jacks or better 2 pair or 1 pair Jacks or better
			 ArrayList constraintslist = new ArrayList(4);
				
			constraintslist.Add(  C_J );
			constraintslist.Add(  C_Q );
			constraintslist.Add(  C_K );
			constraintslist.Add(  C_A );
			// This passes if either reported pair rank is in the list. A two-pair hand qualifies
			// when only its upper or lower pair is jacks or better.
			return eval_card_pair(c, constraintslist);


		case PCAT_4K:	//4 of a kind evalutor
			gred_1_val[0] = 1;
			return eval_card_4kind(c, gred_1_val);

		case PCAT_4KJQK:	//4 kind - Jacks High or better
			{
				
				ArrayList rankok = new ArrayList(3);
				ArrayList kickers = null;
				
				rankok.Add( C_J );
				rankok.Add( C_Q );
				rankok.Add( C_K );
				return eval_card_4kind(c, rankok, kickers);
			}

		case PCAT_4K2thruT:	//4 kind - Deuces or 2 through tens only evaluator
			{
				ArrayList rankok = new ArrayList(9);
				ArrayList kickers = null;
				
				for (int i3=0; i3 <= C_T ; i3++) 
					rankok.Add(  i3 );

				return eval_card_4kind(c, rankok, kickers);
			}

		case PCAT_4K234QQ:	//4 kind or Queens or Kings with 2 kickers 2s, 3s, 4s - not required to be present 
								//as part of the original 4 of a kind
			if (!havefivecards(c)) return false;
			return false;

		case PCAT_JBOR2P:	//Jacks or better 2 pair or 1 pair Jacks or better
			// gred_1_val is still 0 from allocation here. It only serves as an output slot for the
			// first pair rank.
			if (eval_card_pair(c, gred_1_val, face_win2) == 2) 
				return true;
			constraintslist = new ArrayList(4);
				constraintslist.Add(  C_J );
				constraintslist.Add(  C_Q );
				constraintslist.Add(  C_K );
				constraintslist.Add(  C_A );

			return eval_card_pair(c, constraintslist);


		case PCAT_4K5thruKQQ:	//4 kind - 5 thru 9 or - J, Q, K, or Ace with any 2 kickers
			if (!havefivecards(c)) return false;
			return false;

		case PCAT_4W:	//4 wilds
			// The int[] overload writes WILD_CARD only when four or five wilds are present. Four
			// or more wilds is the only way this case passes.
			if (eval_card_4kind(c, gred_1_val) && gred_1_val[0] == 123)
				return true;

			return false;

		case PCAT_5K:	//5 of a kind 
			if (!havefivecards(c)) return false;
			if (eval_card_5kind(c,gred_1_val)) return true;
			return false;

		case PCAT_RF_NOWILD:	//Royal Flush - without wilds (require a 10 at a minimum)
			{
				if (!havefivecards(c)) return false;
				if (eval_card_flush(c, suit_win)){
					if (eval_card_order(c, SORT_BEFORE_EVAL, max_win, min_win)){
						//Royal mins are Ace with max at a 10
						if (min_win[0] >= 8 && max_win[0] >= 8) {
							// Even when the card positions form a royal, any card in the wild list
							// rejects the hand.
							foreach (int cardvalue in c){
								if (eval_card_wild(cardvalue)) return false;
							}
							return true;
						}
					}
				}
			}
			return false;

		case PCAT_5KA:	//5 of a kind - Aces Only evaluator
			if (!havefivecards(c)) return false;
			if (!eval_card_5kind(c, gred_1_val)) return false;
			if (gred_1_val[0] == C_A) return true;
			return false;
	  
		case PCAT_5K3thru5:	//5 of a kind - 3s through 5's only evaluator
			if (!havefivecards(c)) return false;
			if (!eval_card_5kind(c, gred_1_val)) return false;
			if(gred_1_val[0] >= C_3 && gred_1_val[0] <= C_5) return true;
			return false;

		case PCAT_5K6thruK:	//5 of a kind - 6s through ks only evaluator
			if (!havefivecards(c)) return false;
			// The return value is not tested. The helper resets gred_1_val to -1 first, so a
			// failed evaluation falls outside 4..11 and returns false.
			eval_card_5kind(c, gred_1_val);
			if (gred_1_val[0] >= C_6 && gred_1_val[0] <= C_K) return true;
			return false;

		case PCAT_4KQQ:	//4 kind or Queens or Kings with one kicker
			if (!havefivecards(c)) return false;
			return false;

		case PCAT_42PlusA:	//four of a kind with an ACE
			if (!havefivecards(c)) return false;
			// The second call overwrites gred_1_val. Both tests must pass: four or more wilds, and
			// a five-of-a-kind rank of ace.
			if (eval_card_4kind(c, gred_1_val) && gred_1_val[0] == 123)
				if (eval_card_5kind(c, gred_1_val) && gred_1_val[0] == C_A)
					return true;
			return false;
	  
		case PCAT_QB:	//Queens or better
			constraintslist = new ArrayList(3);
			constraintslist.Add(  C_Q );
			constraintslist.Add(  C_K );
			constraintslist.Add(  C_A );
			return eval_card_pair(c, constraintslist);
			

		case PCAT_Pair5thruT:	//pair of Rank 5 through T only
			constraintslist = new ArrayList(6);
	
			constraintslist.Add(  C_5 );
			constraintslist.Add(  C_6 );
			constraintslist.Add(  C_7 );
			constraintslist.Add(  C_8 );
			constraintslist.Add(  C_9 );
			constraintslist.Add(  C_T );
			return eval_card_pair(c, constraintslist);

		case PCAT_PairA:	//pair of A only
			constraintslist = new ArrayList(1);
			constraintslist.Add(  C_A );
			return eval_card_pair(c, constraintslist);

		default:
			return false;
		}
	}

	/// <summary>
	/// False if any of the five positions holds an empty card. Indexes 0..4 are read directly, so c
	/// needs at least five entries.
	/// </summary>
	private bool havefivecards(int[] c)
	{
		if((getRank(c[0]) == PCat.NULL_CARD) || (getRank(c[1]) == PCat.NULL_CARD) ||
			(getRank(c[2]) == PCat.NULL_CARD) || (getRank(c[3]) == PCat.NULL_CARD) || 
		  (getRank(c[4]) == PCat.NULL_CARD)){
			return false;
		}
		return true;
	}

	private int getRank(int cardvalue) {
		return cardvalue%13;
	}

	private bool isWildCard(int cardvalue) {
		if (wildcards.Contains(cardvalue)){
			return true;
		}	
		return false; 
	}
	
	private int getSuit(int cardvalue) {
		return cardvalue/13;
	}

	/// <summary>
	/// Returns the highest rank among non-empty cards. When doAce is NO_ACE, aces are skipped. If
	/// no card qualifies, the result is 0.
	/// </summary>
	private int getHi(int[] c, bool holdOnly, int doAce) {
		int i;
		int HiValue=0;
		for(int i2=0; i2 < 5; i2++){
			if (getRank(c[i2]) == -1) continue;
			
			i=getRank(c[i2]);
	
			if (i == 12 && doAce == 0) 
				continue;

			if (i > HiValue) {
				HiValue=i; 
			}

			}
		return HiValue;
	}

	private bool eval_card_wild(int card) {
		if (getRank(card) !=-1 && isWildCard(card)){
			return true;
		}
		return false;
	}

/// <summary>
/// Wild cards get suit 123 + position, so no two wilds share a suit and none matches a natural
/// suit.
/// </summary>
private void  get_card_suits(int[] hand, CardVal[] card_val){
    int i;
    for (i=0; i<5; i++) { 
		if (!eval_card_wild(hand[i])) { 
		    card_val[i].setIsWild(false);
		    card_val[i].setSuit( getSuit(hand[i]));
		 } else { 
		     card_val[i].setIsWild(true);
		     card_val[i].setSuit(123 + i); 
		}
	}
}
	
/// <summary>
/// Wild ranks 123..127 make wilds sort to the top positions, with the naturals first in ascending
/// order. The straight evaluators depend on this when they index 4 - wildcards as the highest
/// natural.
/// </summary>
private void get_card_face_values(int[] hand, CardVal[] card_val){
    int i;
    for (i=0; i<5; i++) { 
		if (!eval_card_wild(hand[i]))
		{
		    card_val[i].setIsWild(false);
		    card_val[i].setRank(getRank(hand[i]));
		}
		else
		{
			card_val[i].setIsWild(true);
			card_val[i].setRank(123 + i);
		}
    }
}
	
/// <summary>
/// This is an in-place exchange sort by rank, ascending. Empty cards (-1) end up first and wilds
/// last.
/// </summary>
private void sort_card_hand(CardVal[] card_val){		
    // sort_card_hand is a hard sort, using the min value
    // sort the hand so that j[0] is smallest and j[4] is largest
    int i, j;
	CardVal temp;
    for (i=0; i<4; i++) { 
		for (j = i+1; j<5; j++) { 
			if (card_val[i].getRank() > card_val[j].getRank()) {
	 		 	temp = card_val[i];
		 		card_val[i] = card_val[j];
		  		card_val[j] = temp;
			}
		}
    }
}
	
/// <summary>
/// Pairs are scanned from the top (positions 3 and 4) down. After a match, both cards are skipped,
/// so three of a kind counts as one pair. Four of a kind counts as two: for 5,5,5,5,9 the pairs are
/// found at positions (2,3) and (0,1). At most two pairs are reported. The first reported pair is
/// the higher one.
/// </summary>
private int eval_natural_pair(CardVal[] card_val, int[] win_face_val1, int[] win_face_val2){
	//This function evaluates hands
	//of natural things cards to determine if they are in
	//a particular category.
	//win face_val is the most significant card
	//in the hand that make the category.

	//The card_val vector has 5 CardVal objects.
	//it is important that the wild cards
	//are set to the proper value 

	int i, j;
	int retval = 0;
	win_face_val1[0] = -1;
	win_face_val2[0] = -1;
	
	sort_card_hand(card_val);
	i=3;
	j=4;
	while (i >= 0 && j >= 1 && retval < 2) {
		// Empty cards sort to the front with rank -1. They are stepped over so two empty cards are
		// never counted as a pair.
		if (card_val[i].getRank() == -1){
			i--;
			j--;
			continue;
		}
		if (card_val[i].getRank() == card_val[j].getRank()) {
			retval++;
			if (retval == 1) {
				win_face_val1[0] = card_val[i].getRank();
			} else {
				win_face_val2[0] = card_val[i].getRank();
			}
			j = i-1;
			i = i-2;
			continue;
		}
		i--;
		j--;
	}
	return retval;
}
 

/// <summary>
/// This counts entries flagged wild, so it assumes get_card_face_values or get_card_suits ran
/// first.
/// </summary>
private int countWildCardsInHand(CardVal[] hand){
	int i, retval=0;
	for (i=0; i<5; i++){
		if (hand[i].getIsWild()) retval++;
	}
	return retval;
}

/// <summary>
/// An entry counts as empty only when both suit and rank are -1.
/// </summary>
private int countNullCardsInHand(CardVal[] hand){
	int i, retval=0;
	for (i=0; i<5; i++){
		if (hand[i].getSuit() == -1 && hand[i].getRank() == -1) retval++;
	}
	return retval;
}
	
/// <summary>
/// The return value also tells the caller how many of the two output ranks are meaningful.
/// </summary>
private int eval_card_pair(int[] hand, int[] win_face_val1, int[] win_face_val2) {
	//win_face_val1[0] here is the card value of the most significant card
	//that makes a pair, win_face_val2[0] the second one.
	
	//returns:
	//returns 0 there is no pair
	//returns 1 if there is a pair and win_face_val1 contains the highest pair face value
	//returns 2 if two pairs (or better with wild cards) are present and win_face_val1 and win_face_val2 give
	//the ranks

	int returnCount = 0;
	CardVal[] card_val = new CardVal[5];
	int wildcards;
	
	for (int i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
		
	get_card_face_values(hand, card_val);
	wildcards = countWildCardsInHand(card_val);
	 
	switch (wildcards) {
		case 0:
			 returnCount = eval_natural_pair(card_val, win_face_val1,win_face_val2);
			 clearoutCardVals(card_val);
			 card_val = null;
			 return returnCount; 

		case 1:
			 returnCount = eval_natural_pair(card_val, win_face_val1,win_face_val2);
			//case exact returns from natural
			if (returnCount==2){
				 clearoutCardVals(card_val);
				 card_val = null;
				 return returnCount;
			}
			// With one natural pair and one wild, the wild pairs with the highest natural card.
			// The result is reported as two pairs.
			if (returnCount==1){
				win_face_val2[0] = 0; 
				for (int i=0; i<5; i++){
					if (!card_val[i].getIsWild()) {
						if (card_val[i].getRank() >= win_face_val2[0])
							win_face_val2[0] = card_val[i].getRank();
					}
				}
				//dont make a pair that is bogus
				if (win_face_val1[0] == win_face_val2[0]){
					if (!eval_natural_3kind(card_val,win_face_val2)) {
						win_face_val2[0] = 0; 
						for (int i=0; i<5; i++){
							if (!card_val[i].getIsWild()) {
								if (card_val[i].getRank() >= win_face_val2[0] && card_val[i].getRank() != win_face_val1[0])
									win_face_val2[0] = card_val[i].getRank();
									
									
							}
						}
					}
				}
				clearoutCardVals(card_val);
				card_val = null;
				return 2;
			}
			// With no natural pair, the wild pairs with the highest natural card.
			if (returnCount==0){
				win_face_val1[0] = 0;
				for (int i=0; i<5; i++){
					if (!card_val[i].getIsWild()){
						if (card_val[i].getRank() >= win_face_val1[0])
						win_face_val1[0] = card_val[i].getRank();
					}
				}
			clearoutCardVals(card_val);
				card_val = null;
				return 1;
			}
			break;

		case 2:
		case 3:
			// Two or three wilds always yield two reported pairs. These are the two highest
			// natural ranks, each paired by a wild. For example, naturals 4,9,K give K and 9.
			win_face_val1[0] = win_face_val2[0] = 0;
			for (int i=0; i<5; i++){
				if (!card_val[i].getIsWild()){
					//if the face value is the same or bigger
					if (card_val[i].getRank() >= win_face_val1[0])
					{
						win_face_val2[0] = win_face_val1[0];
						win_face_val1[0] = card_val[i].getRank();
					}
					//otherwise if its bigger than 2nd but not as big as the first 
					else if (card_val[i].getRank() > win_face_val2[0])
					{
						win_face_val2[0] = card_val[i].getRank();
					}
				}
			}	

			clearoutCardVals(card_val);
			card_val = null;
			return 2;

		// Four or five wilds report WILD_CARD for both ranks. No natural rank is needed.
		case 4:
		case 5:
			win_face_val1[0] = win_face_val2[0] = WILD_CARD;
			clearoutCardVals(card_val);
			card_val = null;
			return 2;
			
		default: 
			clearoutCardVals(card_val);
			card_val = null;
			return 0;
	}
	
	clearoutCardVals(card_val);
	card_val = null;
	return 0;
}

/// <summary>
/// This is true when there is at least one pair and either reported pair rank is one of the listed
/// ranks. An empty constraints list never passes.
/// </summary>
private bool eval_card_pair(int[] c, System.Collections.ArrayList constraints) {
	int[] myWinRank = new int[1];
	int[] myWinRank2 = new int[1];
	myWinRank[0] = -1;
	myWinRank2[0] = -1;
	
	int hasPair = eval_card_pair(c, myWinRank,myWinRank2);
	
	if (hasPair >0) {
		foreach (int rank in constraints) {
			if (myWinRank[0] ==rank || myWinRank2[0]==rank) {
				return true;
			}
		}
	}
	return false;
}

private bool eval_natural_3kind(CardVal[] card_val, int[] win_face_val) {
	int [] kickers = new int[2];
	return eval_natural_3kind(card_val, win_face_val, kickers);
}

/// <summary>
/// The hand is sorted first, so any three equal ranks are adjacent and only three windows need
/// checking. The two remaining cards are returned as kickers. Windows that contain empty cards are
/// rejected.
/// </summary>
private bool eval_natural_3kind(CardVal[] card_val, int[] win_face_val, int[]kickers){
	//card_val is passed with face values only set and may contain NULL_CARDS
	sort_card_hand(card_val);
	if (card_val[0].getRank() == card_val[1].getRank() &&
		card_val[1].getRank() == card_val[2].getRank() && 
		card_val[0].getRank()!=NULL_CARD && card_val[1].getRank()!=NULL_CARD && card_val[2].getRank()!=NULL_CARD)
	{
		win_face_val[0] = card_val[0].getRank();
		kickers[0] = card_val[3].getRank();
		kickers[1] = card_val[4].getRank();
		return true;
	}

	if (card_val[1].getRank() == card_val[2].getRank() &&
		card_val[2].getRank() == card_val[3].getRank() && 
		card_val[1].getRank()!=NULL_CARD && card_val[2].getRank()!=NULL_CARD && card_val[3].getRank()!=NULL_CARD)
	{
		win_face_val[0] = card_val[1].getRank();
		kickers[0] = card_val[0].getRank();
		kickers[1] = card_val[4].getRank();
		return true;
	}

	if (card_val[2].getRank() == card_val[3].getRank() &&
		card_val[3].getRank() == card_val[4].getRank() && 
		card_val[2].getRank()!=NULL_CARD && card_val[3].getRank()!=NULL_CARD && card_val[4].getRank()!=NULL_CARD)
	{
		win_face_val[0] = card_val[2].getRank();
		kickers[0] = card_val[0].getRank();
		kickers[1] = card_val[1].getRank();
		return true;
	}
	
	win_face_val[0] = -1;
	kickers[0] = -1;
	kickers[1] = -1;
	return false;
}

private bool eval_card_3kind(int[] hand, int[] win_face_val, int[] kickers) {
	CardVal[] card_val = new CardVal[5];
	int wildcards, i;
	int[] holder1 = new int[1];
	int[] holder2 = new int[1];
	holder1[0]=-1;
	holder2[0]=-1;
	kickers[0]=-1;
	kickers[1]=-1;
	
	for (i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
		
	get_card_face_values(hand, card_val);
	wildcards = countWildCardsInHand(card_val);
	

	switch (wildcards) {
		case 0:
		  bool ret = eval_natural_3kind(card_val,  win_face_val, kickers);
		  clearoutCardVals(card_val);
		  card_val = null;
		  return ret;

		case 1:
		// One wild plus any natural pair makes trips. The higher of the reported pair ranks is
		// used.
		holder1[0] = holder2[0] = 0;
		if (eval_natural_pair(card_val, holder1, holder2) > 0){
			win_face_val[0] = (holder1[0] > holder2[0] || holder2[0]==-1) ? holder1[0] : holder2[0];
			clearoutCardVals(card_val);
			card_val = null;
			return true;
		}
		clearoutCardVals(card_val);
		card_val = null;
		return false;

		case 2:
		// With two wilds, any natural card makes trips. The highest natural rank is reported.
		win_face_val[0] = 0;
		for (i=0; i<5; i++) 
		if (!card_val[i].getIsWild() && card_val[i].getRank() > win_face_val[0]){
			win_face_val[0] =  card_val[i].getRank();
		}
		clearoutCardVals(card_val);
		card_val = null;
		return true;

		case 3:
		case 4:
		case 5:
		win_face_val[0] = WILD_CARD;
		clearoutCardVals(card_val);
		card_val = null;
		return true;

		default:
		clearoutCardVals(card_val);
		card_val = null;
		return false;
	}
}

/// <summary>
/// Sorting puts the naturals in positions 0..4-w and the wilds above them. A straight needs
/// distinct natural ranks spanning at most 4. The wilds fill any gaps or extend the ends.
/// </summary>
private bool eval_sorted_card_order(CardVal[] card_val, int[] high_card, int[] low_card){
	//This function evaluates hands of natural cards and wildcards
	//to determine if they are in a consecutive order
	
	//high_card is the highest card in the sequence
	//low_card is the lowest card in the sequence
	
	//the passed hand is sorted into the proper order.

	//The card_val vector must have 5 CardVal objects.
	//it is important that the wild cards
	//are set to the proper value
	sort_card_hand(card_val);
	int i, wildcards;
	wildcards = countWildCardsInHand(card_val);
	
	switch (wildcards) {
		case 0:
		case 1:
		case 2:
		case 3:
		//if there are not enough WC then the chances become ridiculous
		//and even end user hand predeal is unlikely

		for (i=4 - wildcards; i>0;i--){
			// Duplicate natural ranks can never be part of a straight.
			if (card_val[i].getRank() ==card_val[i-1].getRank()){
				return false;
			}
		}
		//	CASE of As low straight has to be evaled later

		//CASE # 1 - ordinary straight
		if (card_val[4 - wildcards].getRank() - card_val[0].getRank() <= 4) {
		  low_card[0] = card_val[0].getRank();
		  high_card[0] = card_val[4 - wildcards].getRank();
		  return true;
		}
		
		//CASE # 2 -
		//As low straight
		//if no ace in hand then can't use 				
		if (card_val[4 - wildcards].getRank() == 12) {
			if (card_val[3 - wildcards].getRank() == 3 || card_val[3 - wildcards].getRank() == 2  
				|| card_val[3 - wildcards].getRank() == 1 || card_val[3 - wildcards].getRank() == 0) {
				if (card_val[3 - wildcards].getRank() - card_val[0].getRank() <= 3) {
					low_card[0] = 12;
					high_card[0] = card_val[3 - wildcards].getRank();
					return true;
				}
			}
		}
		
		return false;
		
		case 4:
		//just pick the natural card
		for (i=0; i<5; i++){
			if (!card_val[i].getIsWild()){
				low_card[0] = high_card[0] = card_val[i].getRank();
			}
		}
		return true;

		case 5:
		high_card[0] = WILD_CARD;
		low_card[0] = WILD_CARD;
		return true;

		default:
		return false;

	}
}

/// <summary>
/// Empty cards sort to the front, so the lowest natural is at index nullcards. Each empty card also
/// reduces the allowed span by one, because the missing card counts against the straight.
/// </summary>
private bool eval_sorted_card_order_with_nulls(CardVal[] card_val, int[] high_card, int[] low_card){
	//This function evaluates hands of natural cards and wildcards
	//to determine if they are in a consecutive order
	
	//high_card is the highest card in the sequence
	//low_card is the lowest card in the sequence
	
	//the passed hand is sorted into the proper order.

	//The card_val vector must have 5 CardVal objects.
	//it is important that the wild cards
	//are set to the proper value
	
	//ranks must still be sequential and there can be no gap except
	//for faaa cards
	
	sort_card_hand(card_val);
	int i, wildcards;
	int nullcards;
	wildcards = countWildCardsInHand(card_val);
	nullcards = countNullCardsInHand(card_val);
	
	switch (wildcards) {
		case 0:
		case 1:
		case 2:
		case 3:
		//if there are not enough WC then the chances become ridiculous
		//and even end user hand predeal is unlikely

		for (i=4 - wildcards; i>0;i--)     {
			if (card_val[i].getRank() == NULL_CARD) continue;	
			if (card_val[i].getRank() ==card_val[i-1].getRank()){
				return false;
			}
		}

		
		//CASE 1 - ordinary straight
		{

		  int width = 4 - nullcards;
		  int top = 4 - wildcards;
		  int bottom = nullcards;
		  // For example, one empty card and naturals 6,7,9,T: width is 3, and 8-4 = 4 exceeds it,
		  // so this is not a straight.
		  if ((card_val[top].getRank() - card_val[bottom].getRank()) <= width) {
		  low_card[0] = card_val[bottom].getRank();
		  high_card[0] = card_val[top].getRank();
		  return true;
		}
		}

		//CASE 2 -
		//As low straight - (the Ace will never be unaccepted but the bottom card might)
		if (card_val[4 - wildcards].getRank() == 12) {
		    int maxHigh = 3 - nullcards;
		    int maxWidth = 3 - nullcards;
		    if (card_val[4 - wildcards-1].getRank() <= maxHigh) {
			if ((card_val[4 - wildcards-1].getRank()) - card_val[nullcards].getRank() <= maxWidth) {
			    low_card[0] = 12;
			    high_card[0] = card_val[4 - wildcards-1].getRank();
			    return true;
			}
		    }
		}
		return false;

		case 4:
		//just pick the natural card
		for (i=0; i<5; i++){
			if (!card_val[i].getIsWild()){
				low_card[0] = high_card[0] = card_val[i].getRank();
			}
		}
		return true;

		case 5:
		high_card[0] = WILD_CARD;
		low_card[0] = WILD_CARD;
		return true;
	
		default:
		return false;

	}
}

/// <summary>
/// Positions are checked exactly as dealt, with no sorting. L_TO_R_EVAL reverses the hand first, so
/// position 0 becomes the rightmost card.
/// </summary>
private bool eval_unsorted_card_order(CardVal[] card_val, int card_order, int[] high_card, int[] low_card) {

	int j = 0; //hand[j] actually going into eval
	int offset = 0;
	if (card_order == L_TO_R_EVAL){
		CardVal swap = card_val[0];
		card_val[0] = card_val[4];
		card_val[4] = swap;
		swap = card_val[1];
		card_val[1] = card_val[3];
		card_val[3] = swap;
	}

	int wildcards = countWildCardsInHand(card_val);
	switch (wildcards) {
		case 0:
		case 1:
		case 2:
		case 3:
			//if there are not enough WC then the chances become ridiculous
			//and even end user hand predeal is unlikely

			//ace low straight: A,2,3,4,5 with wilds filling any position
			if ((card_val[0].getIsWild() || card_val[0].getRank() == 12) && 
				(card_val[1].getIsWild() || card_val[1].getRank() == 0)  && 
				(card_val[2].getIsWild() || card_val[2].getRank() == 1)  && 
				(card_val[3].getIsWild() || card_val[3].getRank() == 2)  && 
				(card_val[4].getIsWild() || card_val[4].getRank() == 3)) {

				j = 4; 
				while(card_val[j].getIsWild() && j >= 0 ) {
					j--;
				}
				high_card[0] = card_val[j].getRank();

				j = 0; 
				while(card_val[j].getIsWild() && j <= 4) {
					j++; 
				}
				low_card[0] = card_val[j].getRank();
				return true;
			}

			//irregular straight. since ace is not present 
			j = 4; offset = 0;
			// Each natural card must sit exactly as many ranks above the previous natural as it is
			// positions away, so wilds can only stand in for the skipped ranks.
			while (offset >= 0) {
				while (card_val[j].getIsWild() && j >= 1) j--; 
				offset = j - 1; 
				while (card_val[offset].getIsWild() && offset >= 0) offset--; 
				if (card_val[j].getRank() - card_val[offset].getRank() != (j-offset) && j >= 1  && offset >= 0) {
					return false; 
				}
				j--; 
				offset--;
			}
			j = 4; 
			while (card_val[j].getIsWild() && j >= 0) {
				j--;
			}
			high_card[0] = card_val[j].getRank();

			j = 0;
			while (card_val[j].getIsWild() && j <= 4) {
				j++;
			}
			low_card[0] = card_val[j].getRank();
			return true;


		case 4:
			for (int i2=0; i2 < 5; i2++){
				if (!card_val[i2].getIsWild()){
					low_card[0] = high_card[0] = card_val[i2].getRank();
				}
			}
			return true;

		case 5:
			high_card[0] = WILD_CARD;
			low_card[0] = WILD_CARD;
			return true;

		default:
			return false;
	}
				
}

/// <summary>
/// SORT_BEFORE_EVAL accepts a straight in any order. The other orders require the cards to be laid
/// out in sequence. Low and high start at -1.
/// </summary>
private bool eval_card_order(int[] hand, int card_order, int [] high_card, int[] low_card) {
	CardVal[] card_val = new CardVal[5];
	low_card[0] = -1;
	high_card[0] = -1;
	
	for (int i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
		
	get_card_face_values(hand, card_val);
	
	if (card_order == SORT_BEFORE_EVAL){
		bool ret =  eval_sorted_card_order(card_val, high_card, low_card);
		clearoutCardVals(card_val);
		  card_val = null;
		return ret;
	}
		
	bool ret2= eval_unsorted_card_order(card_val, card_order, high_card, low_card);
	clearoutCardVals(card_val);
		  card_val = null;
		return ret2;
}

private bool eval_card_order_with_nulls(int[] hand, int card_order, int [] high_card, int[] low_card) {
	CardVal[] card_val = new CardVal[5];
	low_card[0] = -1;
	high_card[0] = -1;
	
	for (int i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
		
	get_card_face_values(hand, card_val);
	
	if (card_order == SORT_BEFORE_EVAL){
		bool ret =  eval_sorted_card_order_with_nulls(card_val, high_card, low_card);
		clearoutCardVals(card_val);
		  card_val = null;
		return ret;
	}
		
	bool ret2= eval_unsorted_card_order(card_val, card_order, high_card, low_card);
	clearoutCardVals(card_val);
		  card_val = null;
		return ret2;
}
	
/// <summary>
/// This drops the references to the per-call CardVal objects. The array itself stays the same
/// length.
/// </summary>
private void clearoutCardVals(CardVal[] card_val){
	for (int i=0; i<card_val.Length; i++){
		card_val[i] = null;
	}
}

/// <summary>
/// Empty positions fail at once. With wilds, the task becomes "the naturals all share one suit", so
/// the of-a-kind matchers are reused, one fewer card per wild.
/// </summary>
private bool eval_card_flush(int[] hand, int[] win_suit) {

	int i, wildcards; //position in the hand
	int[] max_win = new int[1];
	CardVal[] card_val = new CardVal[5];
	//initialize for safety net
	for (i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
	win_suit[0] =-1;
	max_win[0] = 0; 
	
	get_card_suits(hand, card_val);
	
	//no nulls for flush
	if (!havefivecards(hand)){
		clearoutCardVals(card_val);
		  card_val = null;
		return false;
	}
	wildcards = countWildCardsInHand(card_val);
	switch (wildcards) {
		case 0:
		 	if ((card_val[0].getSuit() == card_val[1].getSuit()) && (card_val[1].getSuit() == card_val[2].getSuit()) &&
				(card_val[2].getSuit() == card_val[3].getSuit()) && (card_val[3].getSuit() == card_val[4].getSuit())){
				win_suit[0] = card_val[0].getSuit();
				clearoutCardVals(card_val);
				card_val = null;
				return true;
		  	}
		  clearoutCardVals(card_val);
		  card_val = null;
		  return false;
		  
		case 1:
	  		 bool ret = eval_natural_4kind(card_val,win_suit);
	  		clearoutCardVals(card_val);
		  card_val = null;
		 return ret;
		   	
		case 2:
			 bool ret2 = eval_natural_3kind(card_val,win_suit);
			 clearoutCardVals(card_val);
		  card_val = null;
		 return ret2;
		  
		case 3:
		  if (eval_natural_pair(card_val,win_suit,max_win) > 0) {
			clearoutCardVals(card_val);
		  card_val = null;
			return true;
		  }
		  clearoutCardVals(card_val);
		  card_val = null;
		  return false;
		  
		// Four wilds take the suit of the single natural card.
		case 4:
			for (i=0; i<5; i++){
				if (!card_val[i].getIsWild())
				win_suit[0] = card_val[i].getSuit();
			}
		  clearoutCardVals(card_val);
		  card_val = null;
			return true;
		  
		case 5:
		  win_suit[0] = WILD_CARD;
		  clearoutCardVals(card_val);
		  card_val = null;
		  return true;

		default: 
		  clearoutCardVals(card_val); 
		  card_val = null;
		  return false;
	}
}

/// <summary>
/// Every one of the five cards must be present and share one suit.
/// </summary>
private bool evalFlush(int[] c, bool holdOnly) {
	// Check the held cards and make sure they all have the same suit.
	int	suit=-1;
	for(int i=0;i<5;i++)
  	{
  		if (getRank(c[i]) == -1) return false;
  		
    	if (suit==-1)
      		suit = getSuit(c[i]);
    	else
      		if (suit!=getSuit(c[i]))
				return false;
  	}
  return true;
}

/// <summary>
/// Empty cards are skipped, and the first present card fixes the suit. An all-empty hand returns
/// true with win_suit still -1.
/// </summary>
private bool evalFlushWithNull(int[] c, int[] win_suit) {
	// Check the held cards and make sure they all have the same suit.
	int	suit=-1;
	win_suit[0] = -1;
	for(int i=0;i<5;i++)
  	{
  		if (getRank(c[i]) == -1) continue;
  		
    	if (suit==-1) {
      		suit = getSuit(c[i]);
			win_suit[0] = suit;
    	} else {	  		
      		if (suit!=getSuit(c[i])) return false;
		}
  	}
  	return true;
}
	
/// <summary>
/// Ignoring aces, the highest card must be at most rank 3 (a five) to count as ace-low.
/// </summary>
private bool isAceLoStraight(int[] c, bool holdOnly) {
	int	hi=getHi(c,holdOnly,NO_ACE);	// Ignore hi cards and look for a straight amongst lo cards
	return (hi<=3);
}
	
/// <summary>
/// After sorting, four equal ranks must occupy positions 0..3 or 1..4. Empty cards (-1) are
/// excluded so they cannot form the four.
/// </summary>
private bool eval_natural_4kind(CardVal[] card_val, int[] win_face_val) {
	sort_card_hand(card_val);
	if (card_val[0].getRank() == card_val[1].getRank() && card_val[1].getRank() == card_val[2].getRank() 
		&& card_val[2].getRank()== card_val[3].getRank() 
		&& card_val[0].getRank() !=-1 && card_val[1].getRank() !=-1 && card_val[2].getRank() !=-1 && card_val[3].getRank() !=-1) {
		win_face_val[0] = card_val[0].getRank();
	return true;
	} 
	if (card_val[1].getRank() == card_val[2].getRank() && card_val[2].getRank() == card_val[3].getRank() 
	 && card_val[3].getRank() == card_val[4].getRank() 
	 && card_val[1].getRank() !=-1 && card_val[2].getRank() !=-1 && card_val[3].getRank() !=-1 && card_val[4].getRank() !=-1) {
		win_face_val[0] = card_val[1].getRank();
	return true;
	}
	win_face_val[0] = -1;
	return false;
}

/// <summary>
/// Each wild lowers the number of matching naturals needed by one. Three wilds report the highest
/// natural. Four or five report WILD_CARD.
/// </summary>
private bool eval_card_4kind(int[] hand, int[] win_face_val) {
	int wildcards;  
	CardVal[] card_val = new CardVal[5];
	int[] holder1 = new int[1];
	holder1[0] = -1;
	// -1 cannot collide with any natural rank (0..12) or with WILD_CARD.
	win_face_val[0] = -1; //naturals must be non-negative
	for (int i2=0; i2<5; i2++){
		card_val[i2] = new CardVal();
	}
	get_card_face_values(hand, card_val);
	wildcards = countWildCardsInHand(card_val);
	switch (wildcards) {
		case 0:
		bool ret = eval_natural_4kind(card_val,win_face_val);
		clearoutCardVals(card_val);
		  card_val = null;
		return ret;
	  
		case 1:
		bool ret2= eval_natural_3kind(card_val, win_face_val);
		clearoutCardVals(card_val);
		  card_val = null;
		return ret2;
	  
		case 2:
		if (eval_natural_pair(card_val, win_face_val, holder1) > 0){
		clearoutCardVals(card_val);
		  card_val = null;
		return true;
		}
		clearoutCardVals(card_val);
		  card_val = null;
		return false;
	  
		case 3:
		win_face_val[0] = 0;
		for (int i=0; i<5; i++)
			if (!card_val[i].getIsWild() && card_val[i].getRank() > win_face_val[0]){
				win_face_val[0]=card_val[i].getRank();
			}
		clearoutCardVals(card_val);
		  card_val = null;
		return true;
	  
		case 4:
		case 5:
		win_face_val[0] = WILD_CARD;
		clearoutCardVals(card_val);
		  card_val = null;
		return true;

		default:
		clearoutCardVals(card_val);
		  card_val = null;
		return false;
	}
}

private bool eval_card_4kind(int[] hand, System.Collections.ArrayList ranks, System.Collections.ArrayList kickers)
{
	//this function evaluates 4 kind, optionally with a kicker.
	//params: a hand: an array hand of integers 
	//params: an arrayList of FaceRanks that express the acceptable
	//FaceRanks to accept
	//params: an arrayList of kicker FaceRanks, or null when no kicker is required
	
	/*returns true if the hand is a 4K of an accepted rank with an accepted kicker
	return false if the hand is not sufficient
	*/
	
	int[] myWinRank = new int[1];
	
	myWinRank[0] = -1;
	 
	if (eval_card_4kind(hand,myWinRank)) { 
		//enumerate the ranks supplied in ranks
		foreach (int rank in ranks ){
			// An all-wild four of a kind is accepted for any requested rank.
			if (myWinRank[0] == rank || myWinRank[0] == WILD_CARD) {
				//if no kickers are cited then the evaluation is already done, return true
				if (kickers == null) {
					return true;
				}
				
				//look for an accepted kicker among the other cards
				for (int i=0; i < 5; i++) { 
					int rankvalue = getRank(hand[i]);
					if (rankvalue != myWinRank[0] && !isWildCard(hand[i])) {
						for (int i2 = 0; i2 < kickers.Count; i2++) {
							if (rankvalue == (int)kickers[i2] || rankvalue == WILD_CARD) {
								return true;
							}
						}
					}
				}
				return false;
			}
		}
	}
	return false;
}

/// <summary>
/// The upper rank limit defaults to 12 (ace).
/// </summary>
private bool eval_card_4kind(int[] hand, int orBetterRank, int[] kickers){
	return eval_card_4kind(hand, orBetterRank, 12, kickers);
}

private bool eval_card_4kind(int[] hand, int orBetterRank){
	int[] win_face_val = new int[1];
	win_face_val[0] = -1;
	return eval_card_4kind(hand, win_face_val, orBetterRank, 12);
}

private bool eval_card_4kind(int[] hand, int orBetterRank, int orLessRank){
	int[] win_face_val = new int[1];
	win_face_val[0] = -1;
	return eval_card_4kind(hand, win_face_val, orBetterRank, orLessRank);
}

private bool eval_card_4kind(int[] hand, int[] win_face_val, int orBetterRank, int orLessRank) {
	//evaluates 4 kind with a rank from orBetterRank through orLessRank, or all wild
	if (eval_card_4kind(hand,win_face_val)) {
	  if ((win_face_val[0] >= orBetterRank && win_face_val[0] <= orLessRank) || win_face_val[0] == WILD_CARD)
			return true;
	}
	return false;
}

/// <summary>
/// This is true when the four of a kind falls within the rank range and some other card's rank
/// appears in the kickers array.
/// </summary>
private bool eval_card_4kind(int[] hand, int orBetterRank, int orLessRank, int[] kickers){
	int[] win_face_val = new int[1];
	win_face_val[0] = -1;
	if (eval_card_4kind(hand,win_face_val, orBetterRank, orLessRank)) {
		 int rankvalue;
		for (int i = 0; i < 5; i++) { 
		  rankvalue = getRank(hand[i]);
			  if (rankvalue != win_face_val[0]) { 
				for (int j = 0; j < kickers.Length; j++) {
			  		if (rankvalue== kickers[j] || rankvalue== WILD_CARD) {
				  		return true;
					}
			  	}
			  }
		}
  	}
	return false;
}

//this function is for 5 kind evaluation
private bool eval_card_5kind(int[] hand, int[] win_face_val) {
	//returns false if there are no wild cards
	//otherwise the wild cards are filled in to make 5 of a kind
	int wildcards, i;
	CardVal[] card_val = new CardVal[5];
	int[] holder1 = new int[1];
	
	for (i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
	win_face_val[0] = -1;
	holder1[0] = -1;
			
	get_card_face_values(hand, card_val);
	wildcards = countWildCardsInHand(card_val);
			
	switch (wildcards) {
		case 0: 
		clearoutCardVals(card_val);
		  card_val = null;
		return false;
		
		case 1:
		bool ret = eval_natural_4kind(card_val,win_face_val);
		clearoutCardVals(card_val);
		  card_val = null;
		return ret;
	  
		case 2:
		bool ret2 = eval_natural_3kind(card_val,win_face_val);
		clearoutCardVals(card_val);
		  card_val = null;
		return ret2;
	  
		case 3:
		bool retval = (eval_natural_pair(card_val,win_face_val, holder1) > 0);
		clearoutCardVals(card_val);
		  card_val = null;
		if (retval){
			return true;
		}
		return false;
	  
		case 4:
		// Four wilds match the single natural card, so its rank is the result.
		win_face_val[0] = 0;
		
		for (i=0; i<5; i++)
			if (!card_val[i].getIsWild()){
				if (card_val[i].getRank() > win_face_val[0])
						win_face_val[0] = card_val[i].getRank();
			}

			clearoutCardVals(card_val);
		  card_val = null;
			return true;
	   
		case 5:
		win_face_val[0] = WILD_CARD;
		clearoutCardVals(card_val);
		  card_val = null;
		return true;

		default: 
		clearoutCardVals(card_val);
		  card_val = null;
		
		return false;
	}
}
	
//for bingo there is no sorting or checking for exact match forced
//unless its four of a kind
private bool eval_card_4toa_flush(int[] hand, int[] win_suit) {

	int i, wildcards; //position in the hand
	int[] max_win = new int[1];
	CardVal[] card_val = new CardVal[5];
	//initialize for safety net
	for (i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
	win_suit[0] = -1;
	max_win[0] = 0;
	
	get_card_suits(hand, card_val);
	wildcards = countWildCardsInHand(card_val);
	int[] suits = new int[4];  
	int betterthan3 = 0;
	

		
	for (i=0; i<5; i++){
		int suit = card_val[i].getSuit();
		if (suits[suit] == 0){
			betterthan3++;
		}
		suits[suit]++;
	}
	
	switch (wildcards) {
		case 0:
		  //there are a couple of ways to be bingo
		  //2 or fewer suits total. At least 4 cards of that suit
		  if (betterthan3 <= 2){
			for (i=0; i<4; i++){
				if (suits[i] == 4){
					win_suit[0] = i;
					clearoutCardVals(card_val);
		  			card_val = null;
					return true;
				}
			}
		  }
		  clearoutCardVals(card_val);
		  card_val = null;
		  return false;
		  
		case 1:
		  bool ret = eval_natural_3kind(card_val,win_suit);
		  
		  clearoutCardVals(card_val);
		  card_val = null;
		  return ret;
		   	
		case 2:
		  if (eval_natural_pair(card_val,win_suit,max_win) > 0) {
			clearoutCardVals(card_val);
		  card_val = null;
			return true;
		  }
		  clearoutCardVals(card_val);
		  card_val = null;
		  return false;
		  
		case 3:
		case 4:
			for (i=0; i<5; i++){
				if (!card_val[i].getIsWild()){
					win_suit[0] = card_val[i].getSuit();
				}
			}
		  clearoutCardVals(card_val);
		  card_val = null;
			return true;
		  
		case 5:
		  win_suit[0] = WILD_CARD;
		  clearoutCardVals(card_val);
		  card_val = null;
		  return true;

		default: 
		  clearoutCardVals(card_val); 
		  card_val = null;
		  return false;
		  
	}
}

/// <summary>
/// Wilds are assigned to complete trips and a pair. Whenever the two ranks differ, the higher is
/// reported as the three of a kind.
/// </summary>
private bool eval_card_fullhouse(int[] hand, int[] win_3kind, int[] win_pair) {
	int i, wildcards;
	int tmp;
	int index1 = -1;
	int[] max = new int[1];
	int[] max2 = new int[1];
	CardVal[] card_val = new CardVal[5];
	//initialize for safety net
	for (i=0; i<5; i++){
		card_val[i] = new CardVal();
	}
	max[0] = -1;
	max2[0] = -1;

	get_card_face_values(hand, card_val);
	wildcards = countWildCardsInHand(card_val);
	switch (wildcards) {
		case 0:
		  if (eval_natural_3kind(card_val,win_3kind)) {
			// The pair scan counts the trips as one pair. It must find two pairs, and the rank
			// that is not the trips becomes the pair. For example, 5,5,5,9,9 gives trips 5 and
			// pair 9.
			if ((tmp = eval_natural_pair(card_val,max,max2)) == 2) {
				if (win_3kind[0] != max[0] || win_3kind[0] != max2[0]) {
					win_pair[0] = (win_3kind[0] != max[0]) ? max[0] : max2[0];
					clearoutCardVals(card_val);
					card_val = null;
					return true;
				}
			}
		  }
		  clearoutCardVals(card_val);
		  card_val = null;
		  return false;
		  
		case 1:
		  if (eval_natural_3kind(card_val,win_3kind)) { 
			for (i=0; i<5; i++) {
				if (!card_val[i].getIsWild()) {
					if (card_val[i].getRank() != win_3kind[0]) win_pair[0] = card_val[i].getRank();
				}
			}
			clearoutCardVals(card_val);
		  card_val = null;
			return true;
		  }
		  // With two natural pairs, the wild joins the higher pair to make the three of a kind.
		  if ((tmp = eval_natural_pair(card_val,max,max2)) == 2) {
			if (max[0] > max2[0]) {
				win_3kind[0] = max[0];
				win_pair[0] = max2[0];
			} else { 
				win_3kind[0] = max2[0];
				win_pair[0] = max[0];
			}
			clearoutCardVals(card_val);
		  card_val = null;
			return true;
		  }
		  return false;
		  
		case 2:
		  if (eval_natural_pair(card_val,max,max2) > 0) { 
			win_pair[0] = max[0];
			for (i=0; i<5; i++) {
				if (card_val[i].getIsWild() && card_val[i].getRank() == max[0]) {
					win_pair[0]=max2[0];
				}
				if (!card_val[i].getIsWild() && card_val[i].getRank() != max[0] &&
				     card_val[i].getRank() != max2[0])
					win_3kind[0] = card_val[i].getRank();
			}
			if (win_pair[0] > win_3kind[0]) {
				index1 = win_pair[0];
				win_pair[0] = win_3kind[0];
				win_3kind[0] = index1;
			}
			clearoutCardVals(card_val);
		  card_val = null;
			return true;
		  }
		  return false;

		case 3:
		  // Three wilds turn the two highest naturals into trips (the higher rank) and a pair.
		  win_3kind[0] = win_pair[0] = 0;
		  for (i=0; i<5; i++) { 
			if (!card_val[i].getIsWild()) {
				if (card_val[i].getRank() >= win_3kind[0]) {
					win_pair[0] = win_3kind[0];
					win_3kind[0] =  card_val[i].getRank();
				} else if (card_val[i].getRank() > win_pair[0]) {
					win_pair[0] = card_val[i].getRank();
				}
			}
		  }
		  clearoutCardVals(card_val);
		  card_val = null;
		  return true;

		// With four wilds, the natural card's rank is the three of a kind and the pair is reported
		// as WILD_CARD.
		case 4: 
		  for (i=0; i<5; i++) { 
			if (!card_val[i].getIsWild()) {
				win_3kind[0] = card_val[i].getRank();
				win_pair[0] = WILD_CARD;
			}
		  }
		  clearoutCardVals(card_val);
		  card_val = null;
		  return true;

		case 5:
		  win_3kind[0] = win_pair[0] = WILD_CARD;
		  clearoutCardVals(card_val);
		  card_val = null;
		  return true;

		default: 
		  clearoutCardVals(card_val);
		  card_val = null;
		  return false;
	}
}
}
