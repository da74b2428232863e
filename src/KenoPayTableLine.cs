/*
 * Displays one pay table row as hits, pay and multiplier labels with optional highlight sprites.
 * Hide also clears the highlights, and each highlight method skips sprites left unassigned.
 */
using UnityEngine;


public class KenoPayTableLine : MonoBehaviour {
	
	public SpriteText hitsLabel;
	public SpriteText payLabel;
	public SpriteText multiplierLabel;
	public PackedSprite hitHighlight;
	public PackedSprite payHighlight;
	public PackedSprite multiplierHighlight;

	public void Hide() {
		hitsLabel.Hide(true);
		payLabel.Hide(true);
		multiplierLabel.Hide(true);
		HighlightHide();
	}
	
	public void Show() {
		hitsLabel.Hide(false);
		payLabel.Hide(false);
		multiplierLabel.Hide(false);
	}
	
	/// <summary>
	/// The multiplier gets an x suffix, e.g. SetLine(5, 100, 3) shows 5, 100 and 3x.
	/// </summary>
	public void SetLine(int hits, int pay, int multiplier) {
		hitsLabel.Text = hits.ToString();
		payLabel.Text = pay.ToString();
		multiplierLabel.Text = multiplier.ToString() + "x";		
	}
	
	/// <summary>
	/// Lights hits and pay only; HighlightAll also lights the multiplier.
	/// </summary>
	public void HighlightHitPay() {
		if(hitHighlight != null) {
			hitHighlight.Hide(false);
		}
		if(payHighlight != null) { 
			payHighlight.Hide(false);
		}
	}

	public void HighlightAll() {
		if(hitHighlight != null) {
			hitHighlight.Hide(false);
		}
		if(payHighlight != null) { 
			payHighlight.Hide(false);
		}
		if(multiplierHighlight != null) {
			multiplierHighlight.Hide(false);
		}
	}
		
	public void HighlightHide() {
		if(hitHighlight != null) {
			hitHighlight.Hide(true);
		}
		if(payHighlight != null) {
			payHighlight.Hide(true);
		}
		if(multiplierHighlight != null) {
			multiplierHighlight.Hide(true);	
		}
	}
}
