/*
 * Shows the keno pay table for the current bet and mark count, one KenoPayTableLine per entry.
 * SetBet and SetMarked store their value and rebuild the lines from kenoConfig, or hide every line
 * when the value is zero. The highlight methods find the line whose entry matches a hit count.
 */
using UnityEngine;
using System.Collections;

public class KenoPayTable : MonoBehaviour {
	public enum PAYTABLESTYPE {
		PokerScreen,
		KenoScreen
	};
	public PackedSprite background;
	public PackedSprite highlight;
	public KenoPayTableLine[] payTableLine;
	public SpriteText betLabel;
	public KenoManager kenoManager;	
	public PAYTABLESTYPE payTableType;

	int _bet;
	int _marked;
	/// <summary>
	/// Number of lines filled by the last RefreshLines; Show reveals only these.
	/// </summary>
	int _lineCount;
	/// <summary>
	/// This table's own record of the keno screen state, kept from the open and close messages.
	/// </summary>
	bool kenoScreenOpen;
	
	ArrayList _currentPayTable;
	
	public void Hide() {
		background.Hide(true);
		if(highlight != null) {
			highlight.Hide(true);
		}
		betLabel.Hide(true);
		foreach(KenoPayTableLine line in payTableLine) {
			line.Hide();
		}
	}
	
	public void Show() {
		background.Hide(false);
		if(highlight != null) {
			highlight.Hide(false);
		}
		betLabel.Hide(false);
		for(int ii=0; ii < _lineCount; ii++) {
			payTableLine[ii].Show();
		}
	}
	
	public void SetBet(int betValue) {
		_bet = betValue;
		betLabel.Text = betValue.ToString();
		
		if(_bet == 0) {
			HideLines();
			return;
		}
		RefreshLines();
	}
	
	public void SetMarked(int markedValue) {
		_marked = markedValue;
		if(_marked == 0) {
			HideLines();
			return;
		}
		RefreshLines();
	}
	
	public void HighlightHitPay(int hits) {
		if(_currentPayTable == null ) {
			return;	
		}
		Debug.Log("Marked is " + _marked);
		for(int ii=0; ii< _currentPayTable.Count; ii++ ) {
			// Entry index equals line index because RefreshLines filled line ii from entry ii, so
			// the first entry with these hits picks its line.
			if(((PayTableEntry)_currentPayTable[ii]).hits == hits) {
			 	payTableLine[ii].HighlightHitPay();
				return;
			}
		}
	}
	
	public void HighlightAll(int hits) {
		if(_currentPayTable == null ) {
			return;	
		}
		Debug.Log("Marked is " + _marked);
		for(int ii=0; ii< _currentPayTable.Count; ii++ ) {
			if(((PayTableEntry)_currentPayTable[ii]).hits == hits) {
			 	payTableLine[ii].HighlightAll();
				return;
			}
		}
	}
	
	public void HighlightClear() {
		for(int ii=0; ii< payTableLine.Length; ii++) {
			payTableLine[ii].HighlightHide();
		}
	}
	
	void RefreshLines() {
		
		HideLines();
		// A null table means there is no entry for this bet and mark count, and every line stays
		// hidden.
		_currentPayTable = kenoManager.kenoConfig.GetPayTable(_bet, _marked);
		if(_currentPayTable == null) {
			return;	
		}
		
		_lineCount = _currentPayTable.Count;
		for(int ii=0; ii< _currentPayTable.Count; ii++) {
			PayTableEntry entry = _currentPayTable[ii] as PayTableEntry;
			payTableLine[ii].SetLine(entry.hits, entry.pays, entry.multiply);
			// A KenoScreen table uses its own open flag and a PokerScreen table asks kenoManager.
			// Lines are filled either way, so Show can reveal them later.
			if(kenoScreenOpen && payTableType == PAYTABLESTYPE.KenoScreen) {
				payTableLine[ii].Show();
			}
			else if(kenoManager.kenoScreenOpen == false && payTableType == PAYTABLESTYPE.PokerScreen) {
				payTableLine[ii].Show();
			}
		}
	}
	
	void HideLines() {
		foreach(KenoPayTableLine line in payTableLine) {
			line.Hide();
		}
	}
	
	void Start() {
		HideLines();
	}
	
	void OnEnable() {
	 	PublicMessenger<float>.AddListener( PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.KenoScreenClose, KenoScreenClose );
	}
	void OnDisable() {
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.KenoScreenClose, KenoScreenClose );
	}
	void KenoScreenOpen(float f) {
		kenoScreenOpen = true;		
	}
	void KenoScreenClose(float f) {
		kenoScreenOpen = false;
	}
}
