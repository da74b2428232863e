/*
 * Shows one indicator per winning result in pages of three at x 755, and repeat wins only bump
 * that indicator's instance count. Once more than three indicators exist, Update flips to the next
 * page every two seconds.
 */
using UnityEngine;
using P31RestKit;

public class ComboSTP25WinIndicator : VP100_WinIndicatorBehaviour
{
	/// <summary>
	/// Create the win indicator with the given result type.
	/// </summary>
   protected override void CreateWinIndicator (EvalManagerBehaviour.HandResultType Result, int iWinnings)
    {
		VP100_DoubleWinIndicator WinIndicator;
		
		// Only the first occurrence of a result builds and places an indicator; later ones just
		// add an instance.
		if(!WinIndicatorDictionary.TryGetValue(Result, out WinIndicator))
		{
			WinIndicator = GetDoubleWinIndicator(GetIndicatorIndex(Result));
			
			
			Vector3 WinIndicatorPosition = WinIndicator.transform.position;		
			WinIndicatorPosition.x = 755;
			
			WinIndicator.SetScale(100, 31);
			WinIndicator.SetInstancesLabelX(-38);
			WinIndicator.SetResultLabelX(10);
			WinIndicator.SetWinLabelX(10);
			
			// The slot comes from the count modulo 3. For example, the fourth indicator
			// (IndicatorsDisplayed 3) lands at y -428, the same slot as the first.
			switch (IndicatorsDisplayed % 3) {
			case(0):
				WinIndicatorPosition.y = -428;
				break;
			case(1):
				WinIndicatorPosition.y = -478;
				break;
			case(2):
				WinIndicatorPosition.y = -528;
				break;
			}
			WinIndicator.Show(Result, iWinnings);
			WinIndicator.transform.position = WinIndicatorPosition;
			
			WinIndicatorDictionary.Add(Result, WinIndicator);
			WinIndicators.Add(WinIndicator);
			IndicatorsDisplayed ++;
			
			WinIndicator.AddInstance();
			
			// Indicators past the third start hidden until their page comes round.
			if(IndicatorsDisplayed > 3)
				WinIndicator.Hide();
		}else{
			WinIndicator.AddInstance();
			
		}
		// Any new win restarts the two-second countdown before the next page flip.
		FlipPageTime = 0.0f;
	}
	
	protected override void SetPage (int iPageIndex)
	{
		for(int i = 0;i<WinIndicators.Count;i++)
		{
			// Page p shows indexes 3p-3 to 3p-1, so page 2 shows indexes 3, 4 and 5.
			if(i < iPageIndex * 3)
			{
				//if at or above iPageIndex * 3 - 3
				if(i >= iPageIndex * 3 - 3)
				{
					WinIndicators[i].Show(EvalManagerBehaviour.HandResultType.Nothing, 0);
				}else
					WinIndicators[i].Hide();
			}else
				WinIndicators[i].Hide();
		}
	}
	
	protected override void Update ()
	{
		if(IndicatorsDisplayed <= 3)
			return;
		
		FlipPageTime += Time.deltaTime;
		
		if(FlipPageTime > 2)
		{
			FlipPageTime = 0;
			PageIndex++;
			// With 7 indicators, CeilToInt(7/3f) is 3, so pages cycle 1, 2, 3, 1.
			if(PageIndex > Mathf.CeilToInt(IndicatorsDisplayed/3f))
				PageIndex = 1;
			
			SetPage(PageIndex);
		}
		
		
	}
}
