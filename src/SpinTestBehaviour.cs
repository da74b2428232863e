/*
 * Test hooks: Start resets the pay box if one is assigned, TestCardHighlight deactivates the bet
 * object and clears the card highlight, and TestCardHighlightNext advances the highlight one step.
 */
using UnityEngine;

public class SpinTestBehaviour : MonoBehaviour 
{
	public int line;
	public bool[] cards;
	public GameObject bet;
	public  TripleSpinPayBoxController payBoxController;
	public EvalManagerBehaviour.HandResultType testType;
	public int TestHandIndex;
	public SpinCardHighlightBehaviour cardHighlight;
	
	public void TestCardHighlight()
	{
		bet.SetActiveRecursively(false);
		cardHighlight.Clear();
	}
	public void TestCardHighlightNext()
	{
		cardHighlight.ShowNext();
	}
	public void TestPaybox()
	{
	}
	void Start () 
	{
		if (payBoxController != null)	payBoxController.Reset(true);
	}
}
