/// <summary>
/// Plain record of one hand's index, line, winnings, result and per-card flags.
/// </summary>
public class HandMask
{
	public int iHandIndex;
	public int iLine;
	public int iWinnings;
	public EvalManagerBehaviour.HandResultType result;
	public bool[] Cards;
}
