/*
 * Shows or hides one line's current highlights by switching each whole object tree on or off,
 * stopping at the first null entry.
 */
using UnityEngine;

public class SpinLineHighlightData : MonoBehaviour
{
	public SpinHighlight[] Cards;
	public SpinHighlight[] hitCards;
	public SpinHighlight[] emptyCards;
	
	
	public void Hide(bool flag)
	{
		for(int i=0;i<Cards.Length;i++)
		{
			SpinHighlight thisCard = Cards[i];
			if (thisCard==null)	return;
			if (flag)	thisCard.gameObject.SetActiveRecursively(false);
			else		thisCard.gameObject.SetActiveRecursively(true);
		}
	}
	
}
