/*
 * Gives each hand result a background color chosen by the slot index that
 * VP100_WinIndicatorBehaviour.GetIndicatorIndex also uses to pick win indicators, so results that
 * share a slot share a color.
 */
using UnityEngine;

public class VP100HandInterface : ColoredBGNoBetHandInterfaceBehaviour
{
	
	public override Color GetResultColor(EvalManagerBehaviour.HandResultType Result)
	{		
		// Channels are written as 0 to 255 and divided by 255 into Unity's 0 to 1 range; slot 2,
		// for example, gives (252, 136, 60), about (0.99, 0.53, 0.24). A slot outside 0 to 15
		// falls through to white.
		switch(VP100_WinIndicatorBehaviour.GetIndicatorIndex(Result))
	 	{
		case 0:
			return new Color(252.0f/255.0f, 0.0f/255.0f, 0.0f/255.0f, 1.0f);
		case 1:
			return new Color(48.0f/255.0f, 200.0f/255.0f, 174.0f/255.0f, 1.0f);	
		case 2:
			return new Color(252.0f/255.0f, 136.0f/255.0f, 60.0f/255.0f, 1.0f);
		case 3:
			return new Color(154.0f/255.0f, 0.0f/255.0f, 189.0f/255.0f, 1.0f);
		case 4:
			return new Color(196.0f/255.0f, 196.0f/255.0f, 196.0f/255.0f, 1.0f);		
		case 5:
			return new Color(252.0f/255.0f, 48.0f/255.0f, 132.0f/255.0f, 1.0f);
		case 6:
			return new Color(0.0f/255.0f, 252.0f/255.0f, 252.0f/255.0f, 1.0f);		
		case 7:
			return new Color(0.0f/255.0f, 248.0f/255.0f, 0.0f/255.0f, 1.0f);
		case 8:
			return new Color(207.0f/255.0f, 0.0f/255.0f, 153.0f/255.0f, 1.0f);		
		case 9:
			return new Color(252.0f/255.0f, 153.0f/255.0f, 153.0f/255.0f, 1.0f);
		case 10:
			return new Color(0.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f, 1.0f);	
		case 11:
			return new Color(0.0f/255.0f, 170.0f/255.0f, 0.0f/255.0f, 1.0f);
		case 12:
			return new Color(255.0f/255.0f, 0.0f/255.0f, 255.0f/255.0f, 1.0f);	
		case 13:
			return new Color(236.0f/255.0f, 212.0f/255.0f, 56.0f/255.0f, 1.0f);
		case 14:
			return new Color(59.0f/255.0f, 198.0f/255.0f, 249.0f/255.0f, 1.0f);
		case 15:
			return new Color(123.0f/255.0f, 123.0f/255.0f, 217.0f/255.0f, 1.0f);
		}
		
		
		return Color.white;
	}
}
