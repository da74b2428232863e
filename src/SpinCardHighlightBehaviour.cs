using UnityEngine;
using System.Collections;
	
public class SpinCardHighlightBehaviour : MonoBehaviour
{
	public float lineWidth = 5.0f;

	public SpinHandInterfaceBehaviour CenterHand;
	public SpinLineHighlightData[] LineData;
	public SpinReelSpindleController reelSpindleController;
	
	ArrayList				activeLineList = new ArrayList();
	int						iShowIndex = -1;
	Vector3					newScale;
	
	// Use this for initialization
	void Start()
	{
		HideAll();
		if(reelSpindleController != null) {
			// The scale is taken from the first card of the first line, so LineData and its first
			// Cards entry must exist. Only x and y pick up the spindle's scale; z keeps the card's
			// own value.
			newScale = LineData[0].Cards[0].transform.localScale;
			newScale.x *= reelSpindleController.transform.localScale.x;
			newScale.y *= reelSpindleController.transform.localScale.y;
		}
	}
	
	public void HideAll()
	{
		foreach(SpinLineHighlightData lineData in LineData)	lineData.Hide(true);
	}

	public void Clear()
	{
		iShowIndex= -1;

		activeLineList.Clear();
	}
	
	/// <summary>
	/// Masks with no cards are dropped. Only the first mask per line is kept, so one line never
	/// shows twice in the cycle.
	/// </summary>
	public void AddHand(HandMask handMask)
	{
		// Check if this hand mask has any cards that are part of a win.  If not, ignore it.
		// This accounts for line wins that are not based off of cards such as deuces six five wild, deucestwo five wild.
		bool	hasCards = false;
		for(int i=0;i<handMask.Cards.Length;i++)
			if (handMask.Cards[i]) {
				hasCards = true;
				break;
			}
		
		if (!hasCards)	
			return;
		
		// Check for a hand mask based on the same line.  This is for jacks or better.
		for(int i=0;i<activeLineList.Count;i++) {
			HandMask tempMask = activeLineList[i] as HandMask;
			
			if (handMask.iLine == tempMask.iLine)
				return;
		}
			
		activeLineList.Add(handMask);
	}
	
	public void Hide(bool flag)
	{
		// This is valid only after ShowNext has run; with iShowIndex at -1 the index lookup fails.
		HandMask thisMask = activeLineList[iShowIndex] as HandMask;
		SpinLineHighlightData thisHLD = LineData[thisMask.iLine];
		
		thisHLD.Hide(flag);
	}
	
	public int GetCurrent()
	{
		return iShowIndex;
	}
	
	public void ShowNext()
	{
		if(activeLineList.Count==0)	return;
		if(iShowIndex!=-1)
		{
			// The previous line is cleared before advancing, and the index wraps to 0 after the
			// last entry. The first call starts at 0 without clearing.
			HideAll();
			iShowIndex++;
			if(iShowIndex==activeLineList.Count)	iShowIndex=0;
		}
		else
		{
			iShowIndex= 0;
		}
		ShowLine(activeLineList[iShowIndex] as HandMask);
	}
	
	void ShowLine(HandMask handMask)
	{
		// Each card slot gets a fresh clone of its hit or empty prefab, placed and scaled like the
		// highlight it replaces.
		SpinLineHighlightData thisHLD = LineData[handMask.iLine];
		for(int i=0;i<thisHLD.Cards.Length;i++)
		{
			SpinHighlight newHighlight;
			if(handMask.Cards[i]) {
				newHighlight = Instantiate(thisHLD.hitCards[i]) as SpinHighlight;
			}
			else {
				newHighlight = Instantiate(thisHLD.emptyCards[i]) as SpinHighlight;
			}
			SpinHighlight oldHighlight = thisHLD.Cards[i];
			
			newHighlight.transform.position = oldHighlight.transform.position;
			if(reelSpindleController != null) {
				newHighlight.transform.localScale = newScale;
			}
			else {
				newHighlight.transform.localScale = oldHighlight.transform.localScale;
			}
			newHighlight.transform.parent = transform;
			newHighlight.SetColor(CenterHand.LineColors[handMask.iLine]);
			newHighlight.SetLineWidth(lineWidth);
			
			// Lines can share a highlight instance, so every line's reference is swapped before
			// the old one is destroyed.
			Replace(oldHighlight,newHighlight);
			
			Destroy(oldHighlight.gameObject);
		}
		
		thisHLD.Hide(false);
		
	}
	
	void Replace(SpinHighlight oldCard, SpinHighlight newCard)
	{
		foreach(SpinLineHighlightData thisHLD in LineData)
		{
			for(int i=0;i<thisHLD.Cards.Length;i++) {
				if(thisHLD.Cards[i]==oldCard) {
					thisHLD.Cards[i] = newCard;
				}
			}
		}
	}
}
