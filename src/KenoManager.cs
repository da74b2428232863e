/*
 * Runs the keno side game. It shuffles the balls, tracks the player's marked numbers and keno bet,
 * draws balls one at a time with a delay set by game speed, and turns the hit count into a
 * multiplier and prize. While enabled it listens for the keno messages and answers with mark,
 * draw, hit and multiplier broadcasts. The game state controller calls HandleWaitingForDraw and
 * HandleCollectWinnings to request draws. Only when ballsDrawn reaches 20 is the pay table checked
 * and ContinueWithCollectWinnings called.
 */
using UnityEngine;
using System.Collections;

public class KenoManager : MonoBehaviour {
	public KenoConfig kenoConfig;
	/// <summary>
	/// Overwritten by SelectBall with the mark count each time a ball is marked.
	/// </summary>
	public int quickPick = 6;
	public int maxBet = 10;
	public int numBalls = 80;
	[System.NonSerialized]
	public int ballsDrawn;
	[System.NonSerialized]
	public KenoGameStateController gameStateController;

	/// <summary>
	/// The remaining balls in shuffled order; Draw takes them from the front.
	/// </summary>
	ArrayList _balls = new ArrayList();
	ArrayList _ballsMarked;
	/// <summary>
	/// Ball values that the next Draw returns before any shuffled ball; GaffBall keeps at most ten.
	/// </summary>
	ArrayList _gaffBalls = new ArrayList();
	bool bKenoScreenOpen;
	int iKenoBet;
	int iHits;
	
	public bool kenoScreenOpen {
		get {
			return bKenoScreenOpen;
		}
	}
	public int marked {
		get {
			return _ballsMarked.Count;	
		}
	}
	public int kenoBet {
		get {
			return iKenoBet;	
		}
	}
	
	/// <summary>
	/// Requests the first 10 balls when there is a keno bet; always returns false.
	/// </summary>
	public bool HandleWaitingForDraw() {
		if(iKenoBet > 0) {
			PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoDrawBalls, 10);
		}
		return false;
	}
	
	/// <summary>
	/// Returns true only when there is a keno bet. After a royal flush it asks for 20 balls at
	/// once, otherwise for 10.
	/// </summary>
	public bool HandleCollectWinnings() {
		if(iKenoBet > 0) {
			Debug.Log("RF Dealt" + DealingSystem.GetInstance().GetRoyalFlushesDealt());
			if(DealingSystem.GetInstance().GetRoyalFlushesDealt()) {
				// Break early if we can to set Keno multiplier
				PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoDrawBalls, 20);
			}
			else {
				PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoDrawBalls, 10);
			}
			return true;
		}
		return false;
	}
	
	// UI back out button press request
	void ClearMarks( float f ) {
		// Each mark gets an unmark broadcast before the list is cleared, and then a count of 0 is
		// announced.
		for( int ii = 0; ii < _ballsMarked.Count; ii++ ) {
			PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoUnMarkBall, (int)_ballsMarked[ii] );
		}
		_ballsMarked.Clear();
           
		PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoNumberSpotsMarked, 0);
	}

	/// <summary>
	/// Builds the values 1 to kenoConfig.numBalls and moves them out in random order. Random.Range
	/// with int bounds excludes the upper bound, so every pick is a valid index. Hits, ballsDrawn
	/// and queued GaffBall values are reset, but marks and the bet are kept.
	/// </summary>
	void Reset(float f) {
		Debug.Log("Keno Reset");
		ArrayList available = new ArrayList();

		for(int iBalls=1; iBalls <= kenoConfig.numBalls; iBalls++) {
			available.Add(iBalls);	
		}
		_balls.Clear();
		ballsDrawn = 0;
		iHits = 0;
		
		while(available.Count > 0) {
			 int ball = Random.Range(0, available.Count);
			 int ballValue = (int)available[ball];
			 _balls.Add(ballValue);
			 available.RemoveAt(ball);
		}
		_gaffBalls.Clear();
	}
	
	/// <summary>
	/// Queued GaffBall values come first and are removed from _balls so no ball repeats. They count
	/// toward the request, e.g. 10 requested with 3 queued returns those 3 plus the next 7 shuffled
	/// balls.
	/// </summary>
	public ArrayList Draw(int numBallsDrawn) {
		ArrayList balls = new ArrayList();
		
		// We may have gaffed balls that require us to return them first
		if(_gaffBalls.Count > 0) {
			Debug.Log("Fetching gaffed balls");
			foreach(int gaffBall in _gaffBalls) {
				balls.Add(gaffBall);
				// Also remove them from the draw list since we are artificially adding them
				for(int bb=0; bb< _balls.Count; bb++) {
					if(((int)_balls[bb]) == gaffBall) {
						_balls.RemoveAt(bb);
						break;	
					}
				}		
			}
			numBallsDrawn -= _gaffBalls.Count;
			_gaffBalls.Clear();
		}
		
		for(int ii=0; ii< numBallsDrawn; ii++) {
			int ball = (int)_balls[0];
			balls.Add(ball);
			_balls.RemoveAt(0);
		}
		return balls;
	}
	
	/// <summary>
	/// Toggles a mark: a value that is already marked is removed and unmarked, otherwise it is
	/// appended and marked. Both paths announce the new count.
	/// </summary>
	void SelectBall(int ballValue) {
		for(int ii=0; ii< _ballsMarked.Count; ii++) {
			if((int)_ballsMarked[ii] == ballValue) {
				_ballsMarked.RemoveAt(ii);
				PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoUnMarkBall, ballValue);
				PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoNumberSpotsMarked, marked);
				return;
			}
		}
		_ballsMarked.Add(ballValue);
		PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoMarkBall, ballValue );
		PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoNumberSpotsMarked, marked);
		quickPick = marked;		// Remember last "mark" as last quick pick #
	}
	
	/// <summary>
	/// Reset(0) here makes sure a shuffled set of balls exists before the first draw.
	/// </summary>
	void Awake() {
		_balls = new ArrayList();
		_ballsMarked = new ArrayList();
		ballsDrawn = 0;
		Reset(0);
	}
	
	void KenoBet(int bet) {
		iKenoBet = bet;
	}
	
	/// <summary>
	/// Each listener added here is removed in OnDisable, so keep the two lists in step.
	/// </summary>
	void OnEnable() {
	  	PublicMessenger<int>.AddListener( PublicMessengerMessageType.KenoSelectBall, SelectBall );
		PublicMessenger<int>.AddListener( PublicMessengerMessageType.KenoSetBet, KenoBet );
		PublicMessenger<int>.AddListener( PublicMessengerMessageType.KenoDrawBalls, DrawKenoBalls );
		Messenger<float>.AddListener( MessengerMessageType.ResetAnyBetButtonPressed, Reset );
		PublicMessenger<int>.AddListener( PublicMessengerMessageType.KenoGaffBall, GaffBall );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.KenoGaffReset, ResetGaff );
		// UI back out button press request
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.KenoClearMarks, ClearMarks );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen );
		PublicMessenger<float>.AddListener( PublicMessengerMessageType.KenoScreenClose, KenoScreenClose );
	}
	
	// The screen's open state follows the same messages the panel and boards keep theirs by.
	void KenoScreenOpen(float f) { bKenoScreenOpen = true; }
	void KenoScreenClose(float f) { bKenoScreenOpen = false; }
	
	void OnDisable() {
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.KenoGaffReset, ResetGaff );
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.KenoGaffBall, GaffBall );
		Messenger<float>.RemoveListener( MessengerMessageType.ResetAnyBetButtonPressed, Reset );
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.KenoSelectBall, SelectBall );
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.KenoSetBet, KenoBet );		
		PublicMessenger<int>.RemoveListener( PublicMessengerMessageType.KenoDrawBalls, DrawKenoBalls );
		// UI back out button press request
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.KenoClearMarks, ClearMarks );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.KenoScreenOpen, KenoScreenOpen );
		PublicMessenger<float>.RemoveListener( PublicMessengerMessageType.KenoScreenClose, KenoScreenClose );
	}
	
	/// <summary>
	/// Drawing runs as a coroutine so balls appear one at a time. With no keno bet, nothing is
	/// drawn.
	/// </summary>
	void DrawKenoBalls(int ballsToDraw) {
		if(iKenoBet > 0) {
			Debug.Log("Draw balls");
			StartCoroutine(DelayDraw(ballsToDraw));
		}
	}
	
	void ResetGaff(float f) {
		Debug.Log("Gaff reset");
		_gaffBalls.Clear();
	}
	
	void GaffBall(int ballToGaff) {
		Debug.Log("Add gaff ball " + ballToGaff);
		// A full list of ten is emptied first, so an eleventh call starts a new list of one.
		if(_gaffBalls.Count == 10) {
			_gaffBalls.Clear();
		}
		_gaffBalls.Add(ballToGaff);
	}
	
	/// <summary>
	/// Returns the per-ball delay in seconds; an unknown speed falls back to 0.3, the same as speed
	/// 0.
	/// </summary>
	float GetBallDelay() {
		switch(GameStateManagerBehaviour.GetGameSpeed() ) {
			case 0:	// Good
				return 0.3f;	
			case 1:	// Fast
				return 0.1f;
			case 2:	// Immediate
				return 0.05f;		
		}
		return 0.30f;
	}

	/// <summary>
	/// Hits are checked before the wait and broadcast after it, so each ball appears once its delay
	/// ends. At speed 1, ten balls take about one second.
	/// </summary>
	IEnumerator DelayDraw(int ballsToDraw) {
		ArrayList balls = Draw(ballsToDraw);
		for(int ii=0; ii< balls.Count; ii++) {
			int ballValue = (int)balls[ii];
			bool ballHit = false;
			// Check hits
			for(int jj=0; jj< _ballsMarked.Count; jj++) {
				if(ballValue == (int)_ballsMarked[jj]) {
					ballHit = true;
					break;
				}
			}
			
			yield return new WaitForSeconds(GetBallDelay() );
			if(ballHit) {
				iHits++;
				PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoBallHit, ballValue);
			}
			else {
		  		PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoBallDrawn, ballValue);
			}
		}
		ballsDrawn += balls.Count;
		
		// If we don't bet Keno, just set multiplier to 1
		if(iKenoBet == 0) {
			PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoMultiplier, 1);		
		}
		else if(ballsDrawn == 20) {
			// Scans the pay table for this bet and mark count for the first entry whose hits equal
			// iHits, e.g. 6 marks and 4 hits picks the hits-4 entry. If no entry matches, no
			// multiplier is broadcast, but collection still continues.
			ArrayList payTable = kenoConfig.GetPayTable(iKenoBet, marked);
			if(payTable != null) {
				foreach(PayTableEntry entry in payTable) {
					if(entry.hits == iHits){
						PublicMessenger<int>.Broadcast( PublicMessengerMessageType.KenoMultiplier, entry.multiply);
						Debug.Log("Set Keno Multiplier " + entry.multiply);
						// Play the bonus pay sound on the keno exit screen every time money is won
						KenoAudioManager.PlayKenoWinSound();
						GameStateManagerBehaviour.SetGameSpecificWinnings(entry.pays);
						break;
					}
				}
			}			
			gameStateController.ContinueWithCollectWinnings();	
		}
	}
}
