/*
 * Classifies poker hands against the active pay tables and reports the result through callbacks
 * and broadcast messages. Each pay table that arrives by message becomes a list of
 * EvaluationTableEntry objects, one per hand type that pays, in HandResultType order. For each
 * EvaluationHand received, the matching list is walked and each entry's hand type is turned by
 * GetPCat into an integer category. The PCatwithQQ evaluator then tests that category against the
 * cards and wildcards. The first match goes to the hand's callback, followed by a QQInfo broadcast
 * and a beatable or unbeatable notice. SpecificEvaluationHand tests one chosen hand type instead
 * of walking a list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;




/// <summary>
/// A ViewPayTable message must arrive before any EvaluateThisHand message, and a ViewDealPayTable
/// message before any EvaluateThisHand_Deal message. The tables and the draw pay table that the
/// evaluation handlers read are only set by those two handlers.
/// </summary>
public class EvalManagerBehaviour : MonoBehaviour {
	/// <summary>
	/// Declaration order is evaluation priority. Enum.GetValues returns members sorted by numeric
	/// value, and these values rise in declaration order from 0, so earlier members are tested
	/// first and win. Inserting a member elsewhere than at its intended rank changes which hand is
	/// reported.
	/// </summary>
	public enum HandResultType {
		RoyalFlush =0,
		RoyalFlush_NoWild,
		FourTwoPlusAce,
		FourW,
		RoyalFlush_Wild,
		FiveOfAKind_Aces,
		FiveOfAKind_3Thru5,
		FiveOfAKind_6ThruK,
		FiveK_1Deuce,
		FiveK,
		StraightFlush,
		FourOfAKind_Aces_BJ,
		FourOfAKind_234_BJ,
		FourOfAKind_BJ,
		FourOfAKind_Or_4Jacks,
		FourOfAKind_AceKicker,
		FourOfAKind_234Kicker,
		FourOfAKind_QQ,
		FourOfAKind_234QQ,
		FourOfAKind_5ThruKQQ,
		FourOfAKind_Aces,
		FourOfAKind_234,
		FourOfAKind_5ThruK,
		FourOfAKind_JQK,
		FourOfAKind_2ThruT,
		FourOfAKind_Natural,

		FourOfAKind,
		FullHouse,
		Flush,
		Straight,
		ThreeOfAKind,
		TwoPair,
        PairAces,
        QB,
        JacksOrBetterOr2Pair,
        JacksOrBetter,
        Pair5ThruT,
		Nothing,
    }

	/// <summary>
	/// A one-element array holding -1. Evaluate passes it in place of the hand's wildcards for
	/// categories 31 and 32, so those checks ignore wild cards.
	/// </summary>
	private int[] NullWildcards;
	public PCatwithQQ Eval;
	private int[] Empty;

	//the evaluation tables are pay table specific. We store them here.
	protected List<EvaluationTableEntry> EvaluationTable;
	/// <summary>
	/// Rebuilt only when the draw pay table sets bUseBonusPaytable. Evaluate reads it only under
	/// that same flag.
	/// </summary>
	protected List<EvaluationTableEntry> BonusEvaluationTable;
	protected PayTableBehaviour CurrentDrawPayTable;

    /// <summary>
    /// Kept apart from the draw tables. It is built by SetDealPayTable and read only by
    /// EvaluateDeal.
    /// </summary>
    private List<EvaluationTableEntry> DealEvaluationTable;
    private PayTableBehaviour CurrentDealPayTable;

    //setup stores the 'nullwildcards' and creates the evaluator
    private void Awake(){
		// Awake runs before OnEnable, so the evaluator and NullWildcards exist before any listener
		// can fire.
		NullWildcards = new int[1];
		NullWildcards[0] = -1;
		Eval = new PCatwithQQ();
			

	}

	/// <summary>
	/// Builds the priority list for one pay table by walking every HandResultType in enum order. It
	/// keeps a type only if the pay table gives it a non-null array whose first element is above
	/// zero. For example, FullHouse {9, ...} yields an entry with return value 9, while Flush {0}
	/// or an empty array is left out. The list is not reordered by payout.
	/// </summary>
	public static List<EvaluationTableEntry> GetEvaluationTableForPayTable(PayTableBehaviour P){

		EvalManagerBehaviour.HandResultType[] AllEvalValues =
			(EvalManagerBehaviour.HandResultType[])Enum.GetValues(typeof(EvalManagerBehaviour.HandResultType));
		int[] PayoutValues;
		EvaluationTableEntry E;
		List<EvaluationTableEntry> Table = new List<EvaluationTableEntry>();
		//match the payout value to the appropriate handresult type.
		foreach (EvalManagerBehaviour.HandResultType R in AllEvalValues) {
			PayoutValues = GetVals(R,P);
			if(PayoutValues != null){
				// Only the first payout element is used. A zero or negative first value means the
				// hand does not pay, so it is never tested.
				if(PayoutValues .Length >0 && PayoutValues[0] > 0){
					
					E = new EvaluationTableEntry(PayoutValues[0],R);
					Table.Add(E);
				}
			}
		}
		return Table;
	}

	//create the evaluation tables using the current paytable
	private void CreateEvaluationTables(){
		EvaluationTable = GetEvaluationTableForPayTable(CurrentDrawPayTable);
		// Without the bonus flag the previous BonusEvaluationTable is left as it was.
		if(CurrentDrawPayTable.bUseBonusPaytable){
			BonusEvaluationTable = GetEvaluationTableForPayTable(CurrentDrawPayTable.BonusPaytable);
		}
		
		DebugList();
	}

    private void CreateDealEvaluationTables()
    {
        DealEvaluationTable = GetEvaluationTableForPayTable(CurrentDealPayTable);
    }

	private void DebugList(){
		foreach (EvaluationTableEntry E in EvaluationTable) {
			EvalManagerBehaviour.HandResultType H = E.GetHandType ();

		}
	}

	//observers / listeners
	protected virtual void OnEnable() { 
		// Each listener added here is removed in OnDisable with the same message type and handler,
		// so a disabled component receives no evaluation requests.
		Messenger<EvaluationHand>.AddListener(MessengerMessageType.EvaluateThisHand, Evaluate); 
        Messenger<EvaluationHand>.AddListener(MessengerMessageType.EvaluateThisHand_Deal, EvaluateDeal);
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, SetPayTable);
        Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewDealPayTable, SetDealPayTable);
        Messenger<SpecificEvaluationHand>.AddListener(MessengerMessageType.EvaluateSpecificPaycat, EvaluateSpecificPaycat);
	}
	
	protected virtual void OnDisable() { 
		Messenger<EvaluationHand>.RemoveListener(MessengerMessageType.EvaluateThisHand, Evaluate); 
        Messenger<EvaluationHand>.RemoveListener(MessengerMessageType.EvaluateThisHand_Deal, EvaluateDeal);
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, SetPayTable);
        Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewDealPayTable, SetDealPayTable);
        Messenger<SpecificEvaluationHand>.RemoveListener(MessengerMessageType.EvaluateSpecificPaycat, EvaluateSpecificPaycat);
	}

    /// <summary>
    /// Tests the hand against one hand type only. It bypasses the tables and sends no QQ or
    /// beatable broadcasts. The callback receives the requested type on a match, otherwise Nothing.
    /// </summary>
    private void EvaluateSpecificPaycat(SpecificEvaluationHand H)
    {
        bool bCanBeBeaten = false;
        // The unbeatable flag set by GetPCat is not used here.
        int iPCat = GetPCat(H.GetPaycat(), ref bCanBeBeaten);
        if( Evaluate(H.GetCards(), H.GetWildcards(), iPCat) ){
            H.Callback(H.GetPaycat());
        }
        else
        {
            H.Callback(EvalManagerBehaviour.HandResultType.Nothing);

        }
    }

	//call handeval on the cards and wildcards, using the given pcat.
	protected bool Evaluate(int[] Cards, int[] Wilds, int iPCat){
		// Categories 0 to 30 and 33 and up go straight to the evaluator. Only 31 and 32 are built
		// here from other categories. For 32, a hand must pass category 20 with its own wildcards
		// and then category 13 with NullWildcards; failing either returns false.
		if (iPCat <= 30) {
			return Eval.evaluate (Cards, Wilds, iPCat);
		}
		if (iPCat >= 33) {
			return Eval.evaluate (Cards, Wilds, iPCat);
		}
		switch (iPCat) {
		case 31: //natural four of a kind: evaluated without wildcards.
			return Eval.evaluate (Cards, NullWildcards, 13);
		case 32: //five of a kind that also holds a natural four of a kind.
			if (Eval.evaluate (Cards, Wilds, 20)) {
				return Eval.evaluate (Cards, NullWildcards, 13);
			}
			return false;

		}
	


		return false;
	}

	/// <summary>
	/// Each new draw pay table replaces the current one and rebuilds its lists immediately. Later
	/// evaluations use the new priorities.
	/// </summary>
	private void SetPayTable(PayTableBehaviour P){
		CurrentDrawPayTable = P;
		CreateEvaluationTables ();
	}

    private void SetDealPayTable(PayTableBehaviour P)
    {
        CurrentDealPayTable = P;
        CreateDealEvaluationTables();
    }



	/// <summary>
	/// Returns display text for a hand type. Nothing maps to an empty string, and any value outside
	/// the listed cases returns "Null". The JacksOrBetterOr2Pair text holds a newline so it shows
	/// on two lines.
	/// </summary>
	public static string GetHandName(HandResultType H){
		switch (H) {
		default:
			return "Null";
		case HandResultType.FourOfAKind_Or_4Jacks:
			return "4 ACES OR 4 JACKS";
		case HandResultType.FourOfAKind_Aces_BJ: 
			return "4 ACES + BJ";
		case HandResultType.FourOfAKind_234_BJ: 
			return "4 2S,3S,4S + BJ";
		case HandResultType.FourOfAKind_BJ: 
			return "4 OF A KIND + BJ";
		case HandResultType.FiveK_1Deuce: 
			return "5 KS 1 DEUCE";
		case HandResultType.FourOfAKind_Natural: 
			return "4K NATURAL";
		case HandResultType.FiveK: 
			return "5 OF A KIND";
		case HandResultType.FiveOfAKind_3Thru5: 
			return "5 3S,4S,5S";
		case HandResultType.FiveOfAKind_6ThruK: 
			return "5 6S THRU KS";
		case HandResultType.FiveOfAKind_Aces: 
			return "5 ACES";
		case HandResultType.Flush: 
			return "FLUSH";
		case HandResultType.FourOfAKind: 
			return "4 OF A KIND";
		case HandResultType.FourOfAKind_234: 
			return "4 2S, 3S, 4S";
		case HandResultType.FourOfAKind_234Kicker: 
			return "4 2S, 3S, 4S W/ACE,2,3,4";
		case HandResultType.FourOfAKind_234QQ: 
			return "4 2S, 3S, 4S QUICKQUADS";
		case HandResultType.FourOfAKind_2ThruT: 
			return "4 2S THRU 10S";
		case HandResultType.FourOfAKind_5ThruK: 
			return "4 5S THRU KS";
		case HandResultType.FourOfAKind_5ThruKQQ: 
			return "4 5S THRU KS QUICKQUADS";
		case HandResultType.FourOfAKind_AceKicker: 
			return "4 ACES W/ANY 2,3,4";
		case HandResultType.FourOfAKind_Aces: 
			return "4 ACES";
		case HandResultType.FourOfAKind_JQK: 
			return "4 JS,QS,KS";
		case HandResultType.FourOfAKind_QQ: 
			return "4 OF A KIND QQ";
		case HandResultType.FourTwoPlusAce: 
			return "4 DEUCES PLUS ACE";
		case HandResultType.FourW: 
			return "4 DEUCES";
		case HandResultType.FullHouse: 
			return "FULL HOUSE";
		case HandResultType.JacksOrBetter: 
			return "JACKS OR BETTER";
		case HandResultType.JacksOrBetterOr2Pair: 
			return "JACKS OR BETTER\nOR 2 PAIR";
		case HandResultType.Nothing: 
			return string.Empty;
		case HandResultType.Pair5ThruT: 
			return "PAIR 5 THRU T";
		case HandResultType.PairAces: 
			return "PAIR ACES";
		case HandResultType.QB: 
			return "QB";
		case HandResultType.RoyalFlush: 
			return "ROYAL FLUSH";
		case HandResultType.RoyalFlush_NoWild: 
			return "ROYAL FLUSH NO DEUCES";
		case HandResultType.RoyalFlush_Wild: 
			return "ROYAL FLUSH W/DEUCES";
		case HandResultType.Straight: 
			return "STRAIGHT";
		case HandResultType.StraightFlush: 
			return "STRAIGHT FLUSH";
		case HandResultType.ThreeOfAKind: 
			return "3 OF A KIND";
		case HandResultType.TwoPair: 
			return "2 PAIR";
		}
	}

	/// <summary>
	/// Returns the pay table's payout array for the given hand type. Nothing always returns null,
	/// so GetEvaluationTableForPayTable never adds an entry for it. A type not listed in the switch
	/// also returns null.
	/// </summary>
	private static int[] GetVals(EvalManagerBehaviour.HandResultType H, PayTableBehaviour CurrentPayTable){
		int[] Value = null;
		switch (H) {
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Or_4Jacks:
			Value = CurrentPayTable.FourOfAKindAces_Or_Jacks;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces_BJ:
			Value = CurrentPayTable.FourOfAKind_Aces_BJ;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234_BJ:
			Value = CurrentPayTable.FourOfAKind_234_BJ;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_BJ:
			Value = CurrentPayTable.FourOfAKind_BJ;
			break;
		case EvalManagerBehaviour.HandResultType.FiveK_1Deuce:
			Value = CurrentPayTable.FiveKind_1Deuce;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Natural:
			Value = CurrentPayTable.FourKind_Natural;
			break;
		case EvalManagerBehaviour.HandResultType.FiveK:
			Value = CurrentPayTable.FiveK;
			break;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5:
			Value = CurrentPayTable.FiveOfAKind_3Thru5;
			break;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK:
			Value = CurrentPayTable.FiveOfAKind_6ThruK;
			break;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces:
			Value = CurrentPayTable.FiveOfAKind_Aces;
			break;
		case EvalManagerBehaviour.HandResultType.Flush:
			Value = CurrentPayTable.Flush;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind:
			Value = CurrentPayTable.FourOfAKind;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
			Value = CurrentPayTable.FourOfAKind_234;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
			Value = CurrentPayTable.FourOfAKind_234Kicker;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ:
			Value = CurrentPayTable.FourOfAKind_234QQ;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT:
			Value = CurrentPayTable.FourOfAKind_2ThruT;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
			Value = CurrentPayTable.FourOfAKind_5ThruK;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ:
			Value = CurrentPayTable.FourOfAKind_5ThruKQQ;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
			Value = CurrentPayTable.FourOfAKind_AceKicker;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
			Value = CurrentPayTable.FourOfAKind_Aces;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK:
			Value = CurrentPayTable.FourOfAKind_JQK;
			break;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ:
			Value = CurrentPayTable.FourOfAKind_QQ;
			break;
		case EvalManagerBehaviour.HandResultType.FourTwoPlusAce:
			Value = CurrentPayTable.FourTwoPlusAce;
			break;
		case EvalManagerBehaviour.HandResultType.FourW:
			Value = CurrentPayTable.FourW;
			break;
		case EvalManagerBehaviour.HandResultType.FullHouse:
			Value = CurrentPayTable.FullHouse;
			break;
		case EvalManagerBehaviour.HandResultType.JacksOrBetter:
			Value = CurrentPayTable.JacksOrBetter;
			break;
		case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair:
			Value = CurrentPayTable.JacksOrBetterOr2Pair;
			break;
		case EvalManagerBehaviour.HandResultType.Nothing:
			Value = null;
			break;
		case EvalManagerBehaviour.HandResultType.Pair5ThruT:
			Value = CurrentPayTable.Pair5ThruT;
			break;
		case EvalManagerBehaviour.HandResultType.PairAces:
			Value = CurrentPayTable.PairAces;
			break;
		case EvalManagerBehaviour.HandResultType.QB:
			Value = CurrentPayTable.QB;
			break;
		case EvalManagerBehaviour.HandResultType.RoyalFlush:
			Value = CurrentPayTable.RoyalFlush;
			break;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
			Value = CurrentPayTable.RoyalFlush_NoWild;
			break;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
			Value = CurrentPayTable.RoyalFlush_Wild;
			break;
		case EvalManagerBehaviour.HandResultType.Straight:
			Value = CurrentPayTable.Straight;
			break;
		case EvalManagerBehaviour.HandResultType.StraightFlush:
			Value = CurrentPayTable.StraightFlush;
			break;
		case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
			Value = CurrentPayTable.ThreeOfAKind;
			break;
		case EvalManagerBehaviour.HandResultType.TwoPair:
			Value = CurrentPayTable.TwoPair;
			break;
		}
		return Value;
	}

	//ints are passed into evaluate
	protected int GetPCat(HandResultType H, ref bool Unbeatable){
		// Maps a hand type to the integer category the evaluator understands. RoyalFlush and
		// Nothing both map to 0. Unbeatable is only ever set to true, never cleared, so callers
		// must start it at false.
		switch (H) {
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Or_4Jacks:
			return 36;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces_BJ:
			return 33;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234_BJ:
			return 34;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_BJ:
			return 35;
		case EvalManagerBehaviour.HandResultType.FiveK:
			return 20;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_3Thru5:
			return 24;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_6ThruK:
			return 25;
		case EvalManagerBehaviour.HandResultType.FiveOfAKind_Aces:
			return 23;
		case EvalManagerBehaviour.HandResultType.Flush:
			return 8;
		case EvalManagerBehaviour.HandResultType.FourOfAKind:
			return 13;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234:
			return 5;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker:
			return 3;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ:
			return 16;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_2ThruT:
			return 15;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK:
			return 6;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ:
			return 18;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker:
			return 2;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_Aces:
			return 4;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_JQK:
			return 14;
		case EvalManagerBehaviour.HandResultType.FourOfAKind_QQ:
			return 26;
		case EvalManagerBehaviour.HandResultType.FourTwoPlusAce:
			return 27;
		case EvalManagerBehaviour.HandResultType.FourW:
			return 19;
		case EvalManagerBehaviour.HandResultType.FullHouse:
			return 7;
		case EvalManagerBehaviour.HandResultType.JacksOrBetter:
			return 12;
		case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair:
			return 17;
		case EvalManagerBehaviour.HandResultType.Nothing:
			return 0;
		case EvalManagerBehaviour.HandResultType.Pair5ThruT:
			return 29;
		case EvalManagerBehaviour.HandResultType.PairAces:
			return 30;
		case EvalManagerBehaviour.HandResultType.QB:
			return 28;
		case EvalManagerBehaviour.HandResultType.RoyalFlush:
			// Only RoyalFlush and RoyalFlush_NoWild raise the flag. The evaluation handlers then
			// broadcast UnbeatableHandDealt instead of BeatableHandDealt.
			Unbeatable = true;
			return 0;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild:
			Unbeatable = true;
			return 21;
		case EvalManagerBehaviour.HandResultType.RoyalFlush_Wild:
			return 22;
		case EvalManagerBehaviour.HandResultType.Straight:
			return 9;
		case EvalManagerBehaviour.HandResultType.StraightFlush:
			return 1;
		case EvalManagerBehaviour.HandResultType.ThreeOfAKind:
			return 10;
		case EvalManagerBehaviour.HandResultType.TwoPair:
			return 11;
        case EvalManagerBehaviour.HandResultType.FourOfAKind_Natural:
            // Categories 31 and 32 are not passed to the evaluator as they are. Evaluate rebuilds
            // them from categories 13 and 20.
            return 31;
        case EvalManagerBehaviour.HandResultType.FiveK_1Deuce:
            return 32;
		}
			
		// Reached only for an integer cast to HandResultType that matches no member.
		return 0;
	}

    /// <summary>
    /// Same flow as the draw path of Evaluate, but over DealEvaluationTable with no bonus choice.
    /// The first entry whose category passes is reported, so priority comes from enum order.
    /// </summary>
    public void EvaluateDeal(EvaluationHand H)
    {
        int[] Cards = H.GetCards();
        int[] Wilds = H.GetWildcards();
        int iPCat = 0;
        HandResultType Type;
        foreach (EvaluationTableEntry E in DealEvaluationTable)
        {
            Type = E.GetHandType();
            bool bCanBeBeaten = false;
            iPCat = GetPCat(Type, ref bCanBeBeaten);
            if (Evaluate(Cards, Wilds, iPCat))
            {
                H.Callback(Type);
                // The QQ values are read from the evaluator right after the matching evaluate
                // call, before any other evaluation can change them.
                PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(),Eval.getIsQQ(),Eval.getQQcard1(),Eval.getQQcard2()));
                if (bCanBeBeaten)
                {
                    Messenger<bool>.Broadcast(MessengerMessageType.UnbeatableHandDealt, true);
                }
                else
                {
                    Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
                }
                return;
            }
        }
        // Reached when no entry matches, including when the list is empty. The hand is reported as
        // Nothing, with QQ cleared to false, -1, -1 and a beatable notice.
        H.Callback(EvalManagerBehaviour.HandResultType.Nothing);
        PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), false, -1, -1));
        Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
    }

	/// <summary>
	/// Evaluates a drawn hand and reports the first paying match. The bonus table is chosen only
	/// when the draw pay table uses a bonus paytable and BettingSystem reports a bonus bet active
	/// for this hand's index; otherwise EvaluationTable is walked. A match triggers the callback,
	/// then the QQInfo broadcast, then exactly one of the beatable or unbeatable messages, then
	/// returns.
	/// </summary>
	public virtual void Evaluate (EvaluationHand H){
		int[] Cards = H.GetCards();
		int[] Wilds = H.GetWildcards();
		int iPCat = 0;
		HandResultType Type;
		//check for no bonus
		if (!(CurrentDrawPayTable.bUseBonusPaytable && BettingSystem.GetInstance ().IsBonusBetActive (H.GetHandIndex ()))) {
			//if no bonus use normal table
			foreach(EvaluationTableEntry E in EvaluationTable ){
				Type = E.GetHandType ();
				bool bCanBeBeaten = false;
				iPCat = GetPCat(Type, ref bCanBeBeaten);
				if(Evaluate(Cards, Wilds, iPCat) ){
					H.Callback(Type);
                    PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), Eval.getIsQQ(), Eval.getQQcard1(), Eval.getQQcard2()));
                    if (bCanBeBeaten){
						Messenger<bool>.Broadcast(MessengerMessageType.UnbeatableHandDealt, true);
					}else{
						Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
					}
					return;
				}

			}
		} else {
			// Walks the bonus list with the same first-match rule and the same broadcasts as the
			// normal path.
			foreach(EvaluationTableEntry E in BonusEvaluationTable ){
				Type = E.GetHandType ();
				bool bCanBeBeaten = false;
				iPCat = GetPCat(Type, ref bCanBeBeaten);
				if(Evaluate(Cards, Wilds, iPCat) ){
					H.Callback(Type);
                    PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), Eval.getIsQQ(), Eval.getQQcard1(), Eval.getQQcard2()));
                    if (bCanBeBeaten){
						Messenger<bool>.Broadcast(MessengerMessageType.UnbeatableHandDealt, true);
					}else{
						Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
					}
					return;
				}
				
			}
		}
		// No entry in the chosen list matched, so the hand is reported as Nothing with cleared QQ
		// data.
		H.Callback (HandResultType.Nothing);
        PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), false, -1, -1));
        Messenger<bool>.Broadcast (MessengerMessageType.BeatableHandDealt, true);
	}
}

/// <summary>
/// Message payload that ties QQ results to a hand index. When no hand type matched, IsQQ is false
/// and both card fields are -1.
/// </summary>
public class QQInfo
{
    public int iHandIndex;
    public bool IsQQ;
    public int QQCard1;
    public int QQCard2;

    public QQInfo(int iHand, bool bQQ, int iCard1, int iCard2)
    {
        iHandIndex = iHand;
        IsQQ = bQQ;
        QQCard1 = iCard1;
        QQCard2 = iCard2;
    }
}

/// <summary>
/// Carries the cards, wildcards, result callback and hand index into evaluation. The arrays are
/// stored by reference, so changes the caller makes to them later are seen here.
/// </summary>
public class EvaluationHand{
		protected int[] Cards;
		protected int[] Wildcards;
        protected int iHandIndex;
		public EvaluationHand.ResultCallback Callback;

		/// <summary>
		/// Leaves every field null or zero. SetHand or a subclass constructor must fill them in
		/// before evaluation.
		/// </summary>
		public EvaluationHand(){
		}

		//for evaluating an actual hand.
		public EvaluationHand(int[] C, int[] W,EvaluationHand.ResultCallback CB, int iHand){
			Cards = C;
			Wildcards = W;
			Callback = CB;
            iHandIndex = iHand;
		}

        public int GetHandIndex(){
            return iHandIndex;
        }

        /// <summary>
        /// Refills every field, so one instance can be reused for another hand without a new
        /// allocation.
        /// </summary>
        public void SetHand(int[] C, int[] W, EvaluationHand.ResultCallback CB, int iHand)
        {
			Cards = C;
			Wildcards = W;
			Callback = CB;
            iHandIndex = iHand;
        }

		public int[] GetCards(){
			return Cards;
		}
		public int[] GetWildcards(){
			return Wildcards;
        }



		/// <summary>
		/// Receives the single result of an evaluation, a paying HandResultType or Nothing.
		/// </summary>
		public delegate void ResultCallback(EvalManagerBehaviour.HandResultType Result);
	}


/// <summary>
/// An EvaluationHand that also names the one hand type EvaluateSpecificPaycat should test. Its
/// constructor sets the inherited protected fields directly and relies on the parameterless base
/// constructor.
/// </summary>
public class SpecificEvaluationHand : EvaluationHand{
    public EvalManagerBehaviour.HandResultType Paycat;

    public SpecificEvaluationHand(int[] C, int[] W, EvaluationHand.ResultCallback CB,int iHand, EvalManagerBehaviour.HandResultType PayToCheck)
    {
        Cards = C;
        Wildcards = W;
        Callback = CB;
        iHandIndex = iHand;
        Paycat = PayToCheck;
    }

    public EvalManagerBehaviour.HandResultType GetPaycat(){
        return Paycat;
    }

}



/// <summary>
/// Pairs a hand type with the first payout value from its pay table. CompareTo gives an ordering
/// for these entries.
/// </summary>
public class EvaluationTableEntry : IComparable<EvaluationTableEntry> {
	public int iReturnValue;
	public EvalManagerBehaviour.HandResultType Result;
	public EvaluationTableEntry(int iValue, EvalManagerBehaviour.HandResultType R){
		iReturnValue = iValue;
		Result = R;
	}

	/// <summary>
	/// Orders entries by descending payout by comparing the other entry's value with this one's.
	/// With this at 5 and E at 10, 10.CompareTo(5) is 1, so this entry sorts after E.
	/// </summary>
	public int CompareTo(EvaluationTableEntry E){
		int i = E.iReturnValue.CompareTo (iReturnValue);
		if (i != 0) {
			return i;
		}
		//In the event of two hands with the same return value, we need to sort them by pcat.
		switch(E.Result){
		case EvalManagerBehaviour.HandResultType.JacksOrBetter:
		case EvalManagerBehaviour.HandResultType.JacksOrBetterOr2Pair:
			return -1; //smallest.
		case EvalManagerBehaviour.HandResultType.TwoPair:{
				if(Result == EvalManagerBehaviour.HandResultType.JacksOrBetter){
					return 1;
				}else{
					return -1;
				}
			}
		case EvalManagerBehaviour.HandResultType.ThreeOfAKind:{
				if(Result == EvalManagerBehaviour.HandResultType.JacksOrBetter || Result == EvalManagerBehaviour.HandResultType.TwoPair ){
					return 1;
				}else{
					return -1;
				}
			}
		default:
			// Here i is already zero, so this returns 0 and other tied types keep equal rank.
			return E.iReturnValue.CompareTo(iReturnValue);
			

		}
	}
	public EvalManagerBehaviour.HandResultType GetHandType(){
		return Result;
	}

}
