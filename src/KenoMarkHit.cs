/*
 * Shows how many spots are marked and how many balls hit. Show reveals a label only when its count
 * is above zero, and Reset zeroes both counts and hides the labels, as Awake does on load.
 */
using UnityEngine;

public class KenoMarkHit : MonoBehaviour {
	public GameObject background;
	public SpriteText markLabel;
	public SpriteText hitLabel;
	public KenoPanelInterface kenoPokerInterface;

	int _marks;
	int _hits;
	
	public void Reset() {
		markLabel.Hide(true);
		hitLabel.Hide(true);
		_marks = 0;
		_hits = 0;
	}
	
	public void Hide() {
		background.active = false;
		markLabel.Hide(true);
		hitLabel.Hide(true);
	}
	
	public void Show() {
		background.active = true;
		if(_marks > 0) {
			markLabel.Hide(false);
		}
		if(_hits > 0) {
			hitLabel.Hide(false);
		}
	}
	
	public void IncrementHit() {
		_hits++;
		hitLabel.Text = _hits.ToString();
		hitLabel.Hide(false);
	}

	public void ClearHits() {
		_hits = 0;
		hitLabel.Hide(true);
	}
	
	public void SetMarked(int marks) {
		_marks = marks;
		// The mark label is hidden for zero marks or while the keno screen is open. The text still
		// updates so Show can reveal it later.
		if(marks == 0 || kenoPokerInterface.kenoScreenOpen) {
			markLabel.Hide(true);	
		}
		markLabel.Text = marks.ToString();
	}
	
	void Awake() {
		Reset();
	}
}
