/*
 * Picks the first matching hand category for a dealt hand and announces the result to the rest of
 * the game. Evaluate walks the bonus evaluation table when the current draw pay table uses a bonus
 * pay table and this hand has an active bonus bet; otherwise it walks the standard table. Each QQ
 * four-of-a-kind entry is split into its plain category, which is tested first, and its QQ
 * variant, which is tested second. On the first match it calls back with the category and
 * broadcasts a QQInfo message plus a beatable or unbeatable message. With no match the hand is
 * reported as Nothing.
 */
using UnityEngine;

public class QQ100EvalManagerBehaviour : EvalManagerBehaviour {
	
	/// <summary>
	/// Returns nothing; the outcome reaches the game only through H.Callback and the broadcasts
	/// below, and each path sends exactly one callback.
	/// </summary>
	public override void Evaluate(EvaluationHand H)  {
		
		// The wildcards are read once here and passed to every Evaluate call in the loop.
		int[] WC = H.GetWildcards();
		
				// Counter Variables
				int iAssociatedCategory = 0;
				// Declared outside the loop, so it must be cleared after a failed QQ test; 0 means
				// the current entry has no QQ variant to test.
				int iQQCategory = 0;
		
				// Boolean Variables
				bool SafeExit = false;
				// Set on any match and checked after the loops to decide whether to report
				// Nothing.
				bool flagToggle = false;
		
				// Bonus game
				if (CurrentDrawPayTable.bUseBonusPaytable && BettingSystem.GetInstance().IsBonusBetActive(H.GetHandIndex()))
				{
						// Loop through evaluation table
						foreach (EvaluationTableEntry E in BonusEvaluationTable)
						{
								// The entry's type is copied into two variables so QQ entries can
								// carry a plain category and a QQ category at once.
								EvalManagerBehaviour.HandResultType eOriginalCategory = E.GetHandType();
								EvalManagerBehaviour.HandResultType eQQCategory = E.GetHandType();
								// Cleared for every entry and then passed by ref to GetPCat; for
								// QQ entries both GetPCat calls share it, so the value left after
								// the second call is what chooses the message.
								flagToggle = false;
				
								// For example, an entry of FourOfAKind_QQ is tested first as plain
								// FourOfAKind and reported as that if it matches, and only then as
								// FourOfAKind_QQ.
								if (eOriginalCategory == EvalManagerBehaviour.HandResultType.FourOfAKind_QQ)
								{
										eOriginalCategory = EvalManagerBehaviour.HandResultType.FourOfAKind;
										iAssociatedCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind, ref flagToggle);
										
										eQQCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_QQ;
										iQQCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_QQ, ref flagToggle);
								}
								else if (eOriginalCategory == EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ)
								{
										eOriginalCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_234;
										iAssociatedCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_234, ref flagToggle);
										
										eQQCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ;
										iQQCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ, ref flagToggle);
								}
								else if (eOriginalCategory == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ)
								{
										eOriginalCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK;
										iAssociatedCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK, ref flagToggle);
										
										eQQCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ;
										iQQCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ, ref flagToggle);
								}
								else
								{
										// Entries without a QQ variant leave iQQCategory at 0, so
										// the QQ test below is skipped for them.
										iAssociatedCategory = GetPCat(eOriginalCategory, ref flagToggle);
								}
								
								// The plain category is tested first, and on a match the QQ
								// variant of this entry is never tried.
								if (Evaluate(H.GetCards(), WC, iAssociatedCategory))
								{
										// Handle callback/success
										H.Callback(eOriginalCategory);
										// A plain match always reports IsQQ as false, while the
										// two card positions are still read from Eval.
										PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), false, Eval.getQQcard1(), Eval.getQQcard2()));
										// flagToggle, as set by GetPCat, selects between the
										// unbeatable and beatable messages.
										if (flagToggle)
										{
												Messenger<bool>.Broadcast(MessengerMessageType.UnbeatableHandDealt, true);
										}
										else
										{
												Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
										}
										SafeExit = true;
										// Leaving here makes table order the priority: the first
										// matching entry wins.
										break;
								}
								
								// Check for QQ hand
								if (iQQCategory > 0)
								{
										Debug.Log("We're checking 2");
										// This runs only after the plain category of the same
										// entry failed.
										if (Evaluate(H.GetCards(), WC, iQQCategory))
										{
												// Handle callback/success
												H.Callback(eQQCategory);
												// Unlike a plain match, the QQ flag here comes from
												// Eval, so a QQ-category match can still report IsQQ
												// as false.
												PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), Eval.getIsQQ(), Eval.getQQcard1(), Eval.getQQcard2()));
												if (flagToggle)
												{
														Messenger<bool>.Broadcast(MessengerMessageType.UnbeatableHandDealt, true);
												}
												else
												{
														Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
												}
												SafeExit = true;
												break;
										}
										// Cleared so that later entries without a QQ variant do
										// not re-test this QQ category.
										iQQCategory = 0;
								}
						}
				}
				// Non-bonus game
				else
				{
						// Same logic as the bonus branch, applied to the standard evaluation
						// table.
						foreach (EvaluationTableEntry E in EvaluationTable)
						{
								EvalManagerBehaviour.HandResultType eOriginalCategory = E.GetHandType();
								EvalManagerBehaviour.HandResultType eQQCategory = E.GetHandType();
								flagToggle = false;
				
								if (eOriginalCategory == EvalManagerBehaviour.HandResultType.FourOfAKind_QQ)
								{
										eOriginalCategory = EvalManagerBehaviour.HandResultType.FourOfAKind;
										iAssociatedCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind, ref flagToggle);
										
										eQQCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_QQ;
										iQQCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_QQ, ref flagToggle);
								}
								else if (eOriginalCategory == EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ)
								{
										eOriginalCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_234;
										iAssociatedCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_234, ref flagToggle);
										
										eQQCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ;
										iQQCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_234QQ, ref flagToggle);
								}
								else if (eOriginalCategory == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ)
								{
										eOriginalCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK;
										iAssociatedCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK, ref flagToggle);
										
										eQQCategory = EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ;
										iQQCategory = GetPCat(EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruKQQ, ref flagToggle);
								}
								else
								{
										iAssociatedCategory = GetPCat(eOriginalCategory, ref flagToggle);
								}
								
								if (Evaluate(H.GetCards(), WC, iAssociatedCategory))
								{
										// Handle callback/success
										H.Callback(eOriginalCategory);
										PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), false, Eval.getQQcard1(), Eval.getQQcard2()));
										// This will allow the game to know whether something beatable was dealt
										if (flagToggle)
										{
												Messenger<bool>.Broadcast(MessengerMessageType.UnbeatableHandDealt, true);
										}
										else
										{
												Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
										}
										SafeExit = true;
										break;
								}
								
								// Check for QQ hand
								if (iQQCategory > 0)
								{
										Debug.Log("We're checking 2");
										if (Evaluate(H.GetCards(), WC, iQQCategory))
										{
												// Handle callback/success
												H.Callback(eQQCategory);
												PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), Eval.getIsQQ(), Eval.getQQcard1(), Eval.getQQcard2()));
												// This will allow the game to know whether something beatable was dealt
												if (flagToggle)
												{
														Messenger<bool>.Broadcast(MessengerMessageType.UnbeatableHandDealt, true);
												}
												else
												{
														Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
												}
												SafeExit = true;
												break;
										}
										iQQCategory = 0;
								}
						}
				}
		
				// Reached only when every entry in the chosen table failed.
				if (!SafeExit)
				{
						// No category matched, so the hand pays nothing
						H.Callback(EvalManagerBehaviour.HandResultType.Nothing);
						// The card positions -1, -1 mean there are no QQ cards to mark.
						PublicMessenger<QQInfo>.Broadcast(PublicMessengerMessageType.QQEvaluationComplete, new QQInfo(H.GetHandIndex(), false, -1, -1));
						// A hand that pays nothing is always announced as beatable.
						Messenger<bool>.Broadcast(MessengerMessageType.BeatableHandDealt, true);
				}
	}
}
