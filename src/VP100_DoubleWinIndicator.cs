/*
 * Shows one row of the win summary: a result name, its win amount and how many hands produced it.
 * Show with Nothing only unhides the row and keeps its texts, which AddInstance and page flipping
 * rely on; ZeroInstances followed by AddInstance restarts the count and shows the row again.
 */
using UnityEngine;

public class VP100_DoubleWinIndicator : MonoBehaviour
{

	PackedSprite Sprite;
	public SpriteText ResultLabel;
	public SpriteText NumInstancesLabel;
	public SpriteText WinLabel;
	
	private int NumInstances = 0;
	
	/// <summary>
	/// Caches the sprite; Hide, Show and SetScale use it, so they need Awake to have run first.
	/// </summary>
	void Awake()
	{
		Sprite = GetComponent<PackedSprite>();
	}
	
	
	public void Hide()
	{
		Sprite.Hide(true);
		WinLabel.Hide(true);
		NumInstancesLabel.Hide(true);
		ResultLabel.Hide(true);
	}
	public void Show(EvalManagerBehaviour.HandResultType Result, int Winnings)
	{
		Sprite.Hide(false);
		WinLabel.Hide(false);
		NumInstancesLabel.Hide(false);
		ResultLabel.Hide(false);
		
		if(Result != EvalManagerBehaviour.HandResultType.Nothing)
		{
			ResultLabel.Text = EvalManagerBehaviour.GetHandName(Result);
			WinLabel.Text = Winnings.ToString();
			
			if(Result == EvalManagerBehaviour.HandResultType.FourOfAKind_QQ)
			{
				ResultLabel.Text = "Quick Quads";
			}
		}
	}
	
	
	public void ZeroInstances()
	{
		NumInstances = 0;
	}
	
	public void AddInstance()
	{
		// The first instance after ZeroInstances makes the row visible; three calls in a row leave
		// the count label at 3.
		if(NumInstances == 0)
		{
			Show(EvalManagerBehaviour.HandResultType.Nothing, 0);
		}
		
		++NumInstances;
		NumInstancesLabel.Text = NumInstances.ToString(); 
	}
	
	public void SetScale(float X, float Y)
	{
		Sprite.SetSize(X, Y);	
	}
	
	public void SetInstancesLabelX(float x)
	{
		Vector3 temp = NumInstancesLabel.transform.localPosition;		
		temp.x = x;		
		NumInstancesLabel.transform.localPosition = temp;
	}

	public void SetResultLabelX(float x)
	{
		Vector3 temp = ResultLabel.transform.localPosition;		
		temp.x = x;		
		ResultLabel.transform.localPosition = temp;
	}
	
	public void SetWinLabelX(float x)
	{
		Vector3 temp = WinLabel.transform.localPosition;		
		temp.x = x;		
		WinLabel.transform.localPosition = temp;
	}
	
}
