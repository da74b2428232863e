// Stand-in for the binding to the native stop-light strategy engine, which isn't here: it hands out a
// game-manager handle, and for five dealt cards (0..51, suit*13 + rank, rank 0 = two .. 12 = ace) it works
// out the hold with the highest expected value over every possible draw from the other 47 cards, and how
// far the player's hold falls short of it. The pay of each final hand comes from the caller (the game's
// own evaluator and pay table); a final hand's pay is taken to depend on its ranks and on whether it is a
// flush, as poker pays do, so each such hand is asked for once per rating.
using System;

public static class StopLightBinding
{
	static int managers;

	public static int CreateGameManager()
	{
		return ++managers;
	}

	/// <summary>Fills BestHolds with the best hold of Cards and returns the player's shortfall: the best
	/// hold's expected pay minus that of Held (0 when Held is a best hold, which BestHolds then repeats).</summary>
	public static double RateHold(int GameManager, int[] Cards, bool[] Held, Func<int[], int> Pay, bool[] BestHolds)
	{
		int[] pays = new int[13 * 13 * 13 * 13 * 13 * 2];
		Array.Fill(pays, -1);
		int[] deck = new int[47];
		int n = 0;
		for (int c = 0; c < 52; c++) if (Array.IndexOf(Cards, c) < 0) deck[n++] = c;
		double[] value = new double[32];
		int player = 0;
		for (int mask = 0; mask < 32; mask++)
		{
			int[] hand = new int[5];
			int k = 0;
			for (int i = 0; i < 5; i++) if ((mask & (1 << i)) != 0) hand[k++] = Cards[i];
			long count = 0;
			double sum = Draw(hand, k, 0, deck, pays, Pay, ref count);
			value[mask] = sum / count;
			bool same = true;
			for (int i = 0; i < 5; i++) same &= ((mask & (1 << i)) != 0) == Held[i];
			if (same) player = mask;
		}
		int best = player;
		for (int mask = 0; mask < 32; mask++) if (value[mask] > value[best] + 1e-9) best = mask;
		for (int i = 0; i < 5; i++) BestHolds[i] = (best & (1 << i)) != 0;
		return value[best] - value[player];
	}

	static double Draw(int[] hand, int k, int from, int[] deck, int[] pays, Func<int[], int> Pay, ref long count)
	{
		if (k == 5)
		{
			count++;
			return PayOf(hand, pays, Pay);
		}
		double sum = 0;
		for (int d = from; d <= deck.Length - (5 - k); d++)
		{
			hand[k] = deck[d];
			sum += Draw(hand, k + 1, d + 1, deck, pays, Pay, ref count);
		}
		return sum;
	}

	static int PayOf(int[] hand, int[] pays, Func<int[], int> Pay)
	{
		int a = hand[0] % 13, b = hand[1] % 13, c = hand[2] % 13, d = hand[3] % 13, e = hand[4] % 13, t;
		if (a > b) { t = a; a = b; b = t; }
		if (d > e) { t = d; d = e; e = t; }
		if (c > e) { t = c; c = e; e = t; }
		if (c > d) { t = c; c = d; d = t; }
		if (b > e) { t = b; b = e; e = t; }
		if (a > d) { t = a; a = d; d = t; }
		if (a > c) { t = a; a = c; c = t; }
		if (b > d) { t = b; b = d; d = t; }
		if (b > c) { t = b; b = c; c = t; }
		int s = hand[0] / 13;
		bool flush = hand[1] / 13 == s && hand[2] / 13 == s && hand[3] / 13 == s && hand[4] / 13 == s;
		int key = ((((a * 13 + b) * 13 + c) * 13 + d) * 13 + e) * 2 + (flush ? 1 : 0);
		if (pays[key] < 0) pays[key] = Pay((int[])hand.Clone());
		return pays[key];
	}
}
