/*
 * Pairs a hand index with that hand's bet for one message payload.
 */
using UnityEngine;

public class BetInfo {
	public int iHand;
	public int iBet;

	public BetInfo(int Hand, int Bet){
		iHand = Hand;
		iBet = Bet;
	}
}
