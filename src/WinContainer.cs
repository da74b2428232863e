/*
 * Shows one win summary. The amount line reads "numWins x winAmount", and the hand name goes
 * either on two lines (top and bottom) or on one centred line, depending on the hand result. Each
 * branch sets all three title sprites, so text from an earlier win is replaced. After the text is
 * set, the container and all four text renderers are switched on.
 */
using UnityEngine;

public class WinContainer : MonoBehaviour {
	
	/// <summary>
	/// Title sprites: top and bottom together form a two-line name, and center holds a one-line
	/// name.
	/// </summary>
	public SpriteText topText_top;
	public SpriteText topText_bottom;
	public SpriteText topText_center;
	
	public SpriteText amountText;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void updateText(EvalManagerBehaviour.HandResultType rResult, int winAmount, int numWins){
		// For example, numWins 3 and winAmount 25 gives "3 x 25", with the count first and the
		// amount second.
		amountText.Text = numWins + " x " + winAmount;
		
		// Two-part names go in top and bottom with the centre blank, and short names go in the
		// centre with top and bottom blank, so only one layout shows at a time.
		if(rResult == EvalManagerBehaviour.HandResultType.JacksOrBetter){
			topText_top.Text = "Jacks or";
			topText_bottom.Text = "Better";
			topText_center.Text = ""; 
		}else if(rResult == EvalManagerBehaviour.HandResultType.Pair5ThruT){
			topText_top.Text = "Pair of 5s";
			topText_bottom.Text = "thru 10s";
			topText_center.Text = "";
		}else if(rResult == EvalManagerBehaviour.HandResultType.RoyalFlush){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "Royal Flush";
		}else if(rResult == EvalManagerBehaviour.HandResultType.Straight){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "Straight";
		}else if(rResult == EvalManagerBehaviour.HandResultType.StraightFlush){
			topText_top.Text = "Straight";
			topText_bottom.Text = "Flush";
			topText_center.Text = "";
		}else if(rResult == EvalManagerBehaviour.HandResultType.ThreeOfAKind){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "3 of a kind";
		}else if(rResult == EvalManagerBehaviour.HandResultType.TwoPair){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "2 pair";
		}else if(rResult == EvalManagerBehaviour.HandResultType.Flush){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "Flush";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FourOfAKind_234){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "4 2s,3s,4s";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FourOfAKind_5ThruK){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "4 5s thru Ks";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FourOfAKind_Aces){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "4 Aces";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FullHouse){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "Full House";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FourOfAKind){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "4 of a kind";
		}else if(rResult == EvalManagerBehaviour.HandResultType.RoyalFlush_NoWild){
			topText_top.Text = "Royal Flush";
			topText_bottom.Text = "no Deuces";
			topText_center.Text = "";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FourW){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "4 Deuces";
		}else if(rResult == EvalManagerBehaviour.HandResultType.RoyalFlush_Wild){
			topText_top.Text = "Royal Flush";
			topText_bottom.Text = "w/ Deuces";
			topText_center.Text = "";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FiveK){
			topText_top.Text = "";
			topText_bottom.Text = "";
			topText_center.Text = "5 of a kind";
		}else if(rResult == EvalManagerBehaviour.HandResultType.QB){
			topText_top.Text = "Queens or";
			topText_bottom.Text = "Better";
			topText_center.Text = "";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FourOfAKind_AceKicker){
			topText_top.Text = "4 Aces w/";
			topText_bottom.Text = "any 2,3,4";
			topText_center.Text = "";
		}else if(rResult == EvalManagerBehaviour.HandResultType.FourOfAKind_234Kicker){
			topText_top.Text = "4 2s,3s,4s";
			topText_bottom.Text = "w/Ace 2,3,4";
			topText_center.Text = "";
		}
		
		// Renderers are enabled even if rResult matched no branch, in which case the title sprites
		// keep whatever text they held before.
		renderer.enabled = true;
		topText_top.renderer.enabled = true;
		topText_bottom.renderer.enabled = true;
		topText_center.renderer.enabled = true;
		amountText.renderer.enabled = true;
	}
}
