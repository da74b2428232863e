/*
 * Shows the round's poker and keno wins in five label slots, on the short background for a single
 * win or the long one for a poker plus keno sum.
 */
using UnityEngine;

public class KenoWinIndicator : MonoBehaviour {
	public PackedSprite backgroundShort;
	public PackedSprite backgroundLong;
	public SpriteText[] winTypeLabel;
	public SpriteText[] winAmountLabel;
	
	public void Hide(bool on) {
		backgroundShort.Hide(on);
		backgroundLong.Hide(on);
		foreach(SpriteText label in winTypeLabel) {
			label.Hide(on);
		}
		foreach(SpriteText label in winAmountLabel) {
			label.Hide(on);
		}		
	}
	
	/// <summary>
	/// If both wins are zero, the display is left unchanged. A single win goes in slot 2. Two wins
	/// spell out the sum across slots 0 to 4, e.g. 40 + 25 = 65. Each array needs five labels, and
	/// winAmountLabel must be at least as long as winTypeLabel.
	/// </summary>
	public void SetWin(int pokerWin, int kenoWin) {
		if(pokerWin == 0 && kenoWin == 0) {
			Debug.Log("Both wins cannot be zero");
			return;	
		}
		Debug.Log("Set Win " + pokerWin + " " + kenoWin);
		
		// Clear 
		for(int ii=0; ii < winTypeLabel.Length; ii++) {
			winTypeLabel[ii].Text = string.Empty;
			winAmountLabel[ii].Text = string.Empty;
		}
		
		Hide(false);
		if(pokerWin == 0) {
			winTypeLabel[2].Text = "Keno Win";
			winAmountLabel[2].Text = kenoWin.ToString();
			backgroundLong.Hide(true);
		}
		else if(kenoWin == 0) {
			winTypeLabel[2].Text = "Poker Win";
			winAmountLabel[2].Text = pokerWin.ToString();
			backgroundLong.Hide(true);
		}
		else {
			winTypeLabel[0].Text = "Poker";
			winTypeLabel[1].Text = "+";
			winTypeLabel[2].Text = "Keno";
			winTypeLabel[3].Text = "=";
			winTypeLabel[4].Text = "Total Win";
			
			winAmountLabel[0].Text = pokerWin.ToString();
			winAmountLabel[1].Text = "+";
			winAmountLabel[2].Text = kenoWin.ToString();
			winAmountLabel[3].Text = "=";
			winAmountLabel[4].Text = (pokerWin + kenoWin).ToString();
			backgroundShort.Hide(true);
			
		}

	}
}
