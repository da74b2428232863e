/*
 * Drives a small keno board with one spot object per number, where ball value n maps to spot index
 * n-1. Marks and hits are drawn as overlay sprites cloned from prefabs and placed over the spot,
 * while drawn balls only activate the spot itself. Hide saves each spot's active state and Show
 * restores it, so Awake must size the arrays before either runs. ClearDrawnHit undoes only the
 * spots recorded by SetHit and SetDrawn.
 */
using UnityEngine;
using System.Collections;

public class KenoBoardMini : MonoBehaviour {
	
	public GameObject markedObject;
	public GameObject hitObject;
	public GameObject[] kenoCleanSpots;
	public GameObject kenoBoardClean;

	public KenoPanelInterface kenoPanelInterface;
	
	public float boardSpacing = 100.0f;
	public float xNudge = 0.01f;
	public float yNudge = 0.01f;
	
	PackedSprite[] _packedSprite;
	GameObject[] _overlayObjects;
	/// <summary>
	/// Spot visibility captured by Hide and reapplied by Show.
	/// </summary>
	bool[] _priorBoardStates;
	/// <summary>
	/// Zero-based spots touched by SetHit or SetDrawn since the last ClearDrawnHit; repeats are
	/// kept.
	/// </summary>
	ArrayList _drawnHitList;
	bool pause;
		
	public void Hide() {
		for(int ii=0; ii<kenoCleanSpots.Length; ii++) {
			if(_overlayObjects[ii] != null) {
				_overlayObjects[ii].active = false;
			}
			_priorBoardStates[ii] = kenoCleanSpots[ii].active;
			kenoCleanSpots[ii].active = false;
		}
		kenoBoardClean.active = false;
	}
	
	public void Show() {
		for(int ii=0; ii<kenoCleanSpots.Length; ii++) {
			kenoCleanSpots[ii].active = _priorBoardStates[ii];
			if(_overlayObjects[ii] != null) {
				_overlayObjects[ii].active = true;
			}
		}
		kenoBoardClean.active = true;
	}
	
	public void SetHit(int ballValue) {
		SetSprite(ballValue-1, hitObject);
		// The hit overlay replaces any mark overlay on that spot, e.g. ball 17 replaces the
		// overlay at index 16.
		_drawnHitList.Add(ballValue-1);
	}
	
	public void SetDrawn(int ballValue) {
		kenoCleanSpots[ballValue-1].active = true;
		_drawnHitList.Add(ballValue-1);
	}
	
	public void SetMarked(int ballValue, bool on) {
		int spot = ballValue - 1;
		if(on) {
			SetSprite(spot, markedObject);
		}
		else if(_overlayObjects[spot] != null) {
			Destroy(_overlayObjects[spot]);
			_overlayObjects[spot] = null;
			kenoCleanSpots[spot].active = false;
		}
	}
	
	public void ClearDrawnHit() {
		if(_drawnHitList.Count == 0) {
			return;
		}
		// Each recorded spot is cleared along with its saved state. A spot that still has an
		// overlay gets a fresh mark overlay through SetMarked, which turns a hit back into a mark.
		// SetMarked takes a ball value, hence spot+1.
		foreach(int spot in _drawnHitList) {
			_priorBoardStates[spot] = false;
			kenoCleanSpots[spot].active = false;
			if(_overlayObjects[spot] != null) {
				SetMarked(spot+1, true);	
			}
		}
		_drawnHitList.Clear();
	}
		
	/// <summary>
	/// Unlike ClearDrawnHit, this destroys every overlay, so marks are removed as well as hits.
	/// </summary>
	public void Reset() {
		for(int ii=0; ii<kenoCleanSpots.Length; ii++) {
			kenoCleanSpots[ii].active = false;
			_priorBoardStates[ii] = false;
			if(_overlayObjects[ii] != null) {
				Destroy(_overlayObjects[ii]);
				_overlayObjects[ii] = null;
			}
		}
	}
	
	/// <summary>
	/// Opens the keno screen only while the game waits for a deal, the panel allows it and the main
	/// screen is not paused.
	/// </summary>
	public void SelectOpenKenoBoard() {
		if(GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal) {
			return;
		}
		if(!kenoPanelInterface.canOpenKeno) {
			return;
		}
		if(pause) {
			return;
		}
		AudioManagerBehaviour.PlayButtonClick( );
		PublicMessenger<float>.Broadcast( PublicMessengerMessageType.KenoScreenOpen, 0.0f );	
	}
	
	void Awake() {
		_overlayObjects = new GameObject[kenoCleanSpots.Length];
		_packedSprite = new PackedSprite[kenoCleanSpots.Length];
		_priorBoardStates = new bool[kenoCleanSpots.Length];
		_drawnHitList = new ArrayList();
		for(int ii=0; ii<kenoCleanSpots.Length; ii++) {
			_overlayObjects[ii] = null;
			_packedSprite[ii] = kenoCleanSpots[ii].GetComponent<PackedSprite>();
			kenoCleanSpots[ii].active = false;
		}
	}
	
	
	void SetSprite(int spot, GameObject spriteObject) {
		GameObject tileObject;
		PackedSprite packedTile;
		
		// The clone takes the spot's sprite size and position so it sits exactly over that spot.
		tileObject = Instantiate(spriteObject) as GameObject;
		packedTile = tileObject.GetComponent<PackedSprite>();
		packedTile.width = _packedSprite[spot].GetComponent<PackedSprite>().width;
		packedTile.height = _packedSprite[spot].GetComponent<PackedSprite>().height;
		packedTile.transform.position = _packedSprite[spot].GetComponent<PackedSprite>().transform.position;
		packedTile.gameObject.transform.position =
			new Vector3(_packedSprite[spot].GetComponent<PackedSprite>().transform.position.x,
				_packedSprite[spot].GetComponent<PackedSprite>().transform.position.y,
			 	_packedSprite[spot].GetComponent<PackedSprite>().transform.position.z
				);
		// An overlay created while the keno screen is open starts hidden, and Show reactivates it
		// later.
		if(kenoPanelInterface.kenoScreenOpen) {
			tileObject.active = false;
		}
		// Destroying the previous overlay keeps at most one overlay per spot.
		if(_overlayObjects[spot] != null) {
			Destroy(_overlayObjects[spot]);
		}
		_overlayObjects[spot] = tileObject;
	}
	
	/// <summary>
	/// Sets the pause flag that SelectOpenKenoBoard checks; the float argument is ignored.
	/// </summary>
	void PauseMainScreen(float f) {
		pause = true;
	}
	
	void UnPauseMainScreen(float f) {
		pause = false;	
	}
	
	/// <summary>
	/// In the editor, this places the spots in rows of ten from left to right. Each spot is one
	/// width minus xNudge to the right of the last and 0.1 lower in z. After every tenth spot x
	/// resets and y drops by one spot height less yNudge. After the fourth row y drops by
	/// boardSpacing instead, so 80 spots form two blocks of four rows.
	/// </summary>
	void OnDrawGizmosSelected() {
		int rowCount=0;
		int colCount=0;
		float x = transform.position.x;
		float y = transform.position.y;
		float z = transform.position.z - 1.0f;
		
		for(int ii=0; ii< kenoCleanSpots.Length; ii++) {
			PackedSprite packedTile = kenoCleanSpots[ii].GetComponent<PackedSprite>();
			Vector3 p = new Vector3(x, y, z);
			kenoCleanSpots[ii].transform.position = p;
			x += (packedTile.width - xNudge);
			z -= 0.1f;
			colCount++;
			if(colCount == 10 ) {
				colCount = 0;
				rowCount++;
				x = transform.position.x;
				if(rowCount == 4 ) {
					y -= boardSpacing;
				}
				else {
					y -= (packedTile.height - yNudge);
				}
			}
		}
	}
}
