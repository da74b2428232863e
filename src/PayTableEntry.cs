/*
 * One pay table row parsed from attribute strings; int.Parse throws on null or non-numeric input.
 */
using UnityEngine;

public class PayTableEntry
{
	public int hits;
	public int pays;
	public int multiply;

	public PayTableEntry(string hitsString, string paysString, string multiplyString)
	{
        hits = int.Parse(hitsString);
        pays = int.Parse(paysString);
        multiply = int.Parse(multiplyString);
	}
}
