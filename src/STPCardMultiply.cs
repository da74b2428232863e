/*
 * Holds the card position and multiplier value sent with the STPTriggerMultiplier message.
 */
using UnityEngine;

public class STPCardMultiply
{
	public int multiply;
	public int card;
}
