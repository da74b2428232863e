/*
 * Drives the large keno board, with one button per spot and at most one sprite overlay per spot
 * showing it as marked, drawn or hit. Button presses only ask for a spot through the
 * KenoSelectBall message. Other code answers through Mark, SetDrawn, SetHit and ClearSpot, which
 * build overlays through SetSprite and keep the marked flags in step. Screen open and close
 * messages and the marked-count message keep local copies that hide new overlays and cap
 * selection. Awake sizes both per-spot arrays and hides the board.
 */
using UnityEngine;

public class KenoBoardBig : MonoBehaviour
{
    public UIButton[] kenoButtonSpots;
    public GameObject[] kenoDrawnSpots;
    public float boardSpacing = 100;
    public GameObject markedObject;
    public GameObject hitObject;

    public KenoScreenInterface kenoScreenInterface;

    /// <summary>
    /// _overlaySpots and marked are indexed 0-based by spot, parallel to kenoButtonSpots. A null
    /// entry means the spot shows no overlay.
    /// </summary>
    PackedSprite []_overlaySpots;
    bool[]marked;
    bool kenoScreenOpen = false;
    /// <summary>
    /// Holds the last count received through KenoNumberSpotsMarked. SelectSpots uses it to enforce
    /// the 10-spot cap.
    /// </summary>
    int spotsMarked = 0;

    /// <summary>
    /// Destroys every overlay but leaves the marked flags as they are, so after Reset a flag can be
    /// true with no overlay shown.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < _overlaySpots.Length; i++)
        {
            if (_overlaySpots[i] != null)
            {
                Destroy(_overlaySpots[i].gameObject);
                _overlaySpots[i] = null;
            }
        }        
    }

    /// <summary>
    /// Per-spot entry points with the 1-based spot number fixed in, one for each of spots 1 to 80.
    /// </summary>
    public void SelectSpot1() { SelectSpots(1); }
    public void SelectSpot2() { SelectSpots(2); }
    public void SelectSpot3() { SelectSpots(3); }
    public void SelectSpot4() { SelectSpots(4); }
    public void SelectSpot5() { SelectSpots(5); }
    public void SelectSpot6() { SelectSpots(6); }
    public void SelectSpot7() { SelectSpots(7); }
    public void SelectSpot8() { SelectSpots(8); }
    public void SelectSpot9() { SelectSpots(9); }
    public void SelectSpot10() { SelectSpots(10); }
    public void SelectSpot11() { SelectSpots(11); }
    public void SelectSpot12() { SelectSpots(12); }
    public void SelectSpot13() { SelectSpots(13); }
    public void SelectSpot14() { SelectSpots(14); }
    public void SelectSpot15() { SelectSpots(15); }
    public void SelectSpot16() { SelectSpots(16); }
    public void SelectSpot17() { SelectSpots(17); }
    public void SelectSpot18() { SelectSpots(18); }
    public void SelectSpot19() { SelectSpots(19); }
    public void SelectSpot20() { SelectSpots(20); }
    public void SelectSpot21() { SelectSpots(21); }
    public void SelectSpot22() { SelectSpots(22); }
    public void SelectSpot23() { SelectSpots(23); }
    public void SelectSpot24() { SelectSpots(24); }
    public void SelectSpot25() { SelectSpots(25); }
    public void SelectSpot26() { SelectSpots(26); }
    public void SelectSpot27() { SelectSpots(27); }
    public void SelectSpot28() { SelectSpots(28); }
    public void SelectSpot29() { SelectSpots(29); }
    public void SelectSpot30() { SelectSpots(30); }
    public void SelectSpot31() { SelectSpots(31); }
    public void SelectSpot32() { SelectSpots(32); }
    public void SelectSpot33() { SelectSpots(33); }
    public void SelectSpot34() { SelectSpots(34); }
    public void SelectSpot35() { SelectSpots(35); }
    public void SelectSpot36() { SelectSpots(36); }
    public void SelectSpot37() { SelectSpots(37); }
    public void SelectSpot38() { SelectSpots(38); }
    public void SelectSpot39() { SelectSpots(39); }
    public void SelectSpot40() { SelectSpots(40); }
    public void SelectSpot41() { SelectSpots(41); }
    public void SelectSpot42() { SelectSpots(42); }
    public void SelectSpot43() { SelectSpots(43); }
    public void SelectSpot44() { SelectSpots(44); }
    public void SelectSpot45() { SelectSpots(45); }
    public void SelectSpot46() { SelectSpots(46); }
    public void SelectSpot47() { SelectSpots(47); }
    public void SelectSpot48() { SelectSpots(48); }
    public void SelectSpot49() { SelectSpots(49); }
    public void SelectSpot50() { SelectSpots(50); }
    public void SelectSpot51() { SelectSpots(51); }
    public void SelectSpot52() { SelectSpots(52); }
    public void SelectSpot53() { SelectSpots(53); }
    public void SelectSpot54() { SelectSpots(54); }
    public void SelectSpot55() { SelectSpots(55); }
    public void SelectSpot56() { SelectSpots(56); }
    public void SelectSpot57() { SelectSpots(57); }
    public void SelectSpot58() { SelectSpots(58); }
    public void SelectSpot59() { SelectSpots(59); }
    public void SelectSpot60() { SelectSpots(60); }
    public void SelectSpot61() { SelectSpots(61); }
    public void SelectSpot62() { SelectSpots(62); }
    public void SelectSpot63() { SelectSpots(63); }
    public void SelectSpot64() { SelectSpots(64); }
    public void SelectSpot65() { SelectSpots(65); }
    public void SelectSpot66() { SelectSpots(66); }
    public void SelectSpot67() { SelectSpots(67); }
    public void SelectSpot68() { SelectSpots(68); }
    public void SelectSpot69() { SelectSpots(69); }
    public void SelectSpot70() { SelectSpots(70); }
    public void SelectSpot71() { SelectSpots(71); }
    public void SelectSpot72() { SelectSpots(72); }
    public void SelectSpot73() { SelectSpots(73); }
    public void SelectSpot74() { SelectSpots(74); }
    public void SelectSpot75() { SelectSpots(75); }
    public void SelectSpot76() { SelectSpots(76); }
    public void SelectSpot77() { SelectSpots(77); }
    public void SelectSpot78() { SelectSpots(78); }
    public void SelectSpot79() { SelectSpots(79); }
    public void SelectSpot80() { SelectSpots(80); }
    
    /// <summary>
    /// Takes a 1-based spot. It marks nothing itself and only broadcasts KenoSelectBall with the
    /// spot for other code to handle.
    /// </summary>
    public void SelectSpots(int spot)
    {
		// Presses outside the WaitingForDeal state are ignored silently, with no click sound.
		if (GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal) return;

		// With 10 spots marked, only a press on a spot whose flag is already set gets through, so
		// pressing an unmarked spot 7 then does nothing. marked is 0-based, hence spot-1.
		if (spotsMarked == 10 && !marked[spot-1]) return;
				
		AudioManagerBehaviour.PlayButtonClick();
		
		PublicMessenger<int>.Broadcast(PublicMessengerMessageType.KenoSelectBall, spot);
    }

    /// <summary>
    /// Takes a 0-based spot. A hit spot goes back to its mark overlay, since hits are always on
    /// marked spots. A hit spot keeps its marked flag, so the flag agrees with its mark overlay.
    /// </summary>
    public void ClearSpot(int spot)
    {
        if (_overlaySpots[spot] != null)
        {
	        if (_overlaySpots[spot].gameObject.tag == "Hit")
	        {
	        	// Mark takes a 1-based number, hence spot+1.
	        	Mark(spot+1, true);
	        	return;
	        }
	        else
	        {
	            // Any other overlay, whether drawn or a mark, is destroyed, and the flag is
	            // cleared below.
	            Destroy(_overlaySpots[spot].gameObject);
	            _overlaySpots[spot] = null;
	        }
        }
        // This line is also reached when the spot had no overlay, so the flag is cleared either
        // way.
        marked[spot] = false;
        
    }


    /// <summary>
    /// Takes a 1-based number. Each number has its own drawn-overlay prefab in kenoDrawnSpots,
    /// while all hits share hitObject. Number 23 uses kenoDrawnSpots[22] and button 22.
    /// </summary>
    public void SetDrawn(int ballValue)
    {
        SetSprite(ballValue - 1, kenoDrawnSpots[ballValue-1]);
    }

    public void SetHit(int ballValue)
    {
        SetSprite(ballValue - 1, hitObject);
    }

    /// <summary>
    /// Takes a 1-based number. Turning a spot on replaces whatever overlay it had with a mark
    /// overlay. Turning it off destroys any overlay, including a drawn or hit one, and clears the
    /// flag.
    /// </summary>
    public void Mark(int ballValue, bool on)
    {
        int spot = ballValue - 1;

        if (on)
        {
            marked[spot] = true;
            Debug.Log("Marking spot " + spot);
            SetSprite(spot, markedObject);
        }
        else
        {
            marked[spot] = false;
            if (_overlaySpots[spot] != null)
            {
                Destroy(_overlaySpots[spot].gameObject);
                _overlaySpots[spot] = null;
            }
        }
    }    

    public void Hide()
    {
    	// Returns early if called before Awake has allocated the arrays. Buttons are disabled as
    	// well as hidden, so they take no input while hidden.
    	if (_overlaySpots == null) {return;}
        for(int i=0;i<kenoButtonSpots.Length;i++)
        {
            if (_overlaySpots[i] != null) _overlaySpots[i].Hide(true);
			kenoButtonSpots[i].controlIsEnabled = false;
            kenoButtonSpots[i].Hide(true);
        }
    }
    
    public void Show()
    {
       // Unlike Hide, this has no guard, so it must not run before Awake. Overlays are shown again
       // here because SetSprite leaves them hidden while the screen is closed.
       for (int i = 0; i < kenoButtonSpots.Length; i++)
        {
            if (_overlaySpots[i] != null) _overlaySpots[i].Hide(false);
            kenoButtonSpots[i].Hide(false);
            kenoButtonSpots[i].controlIsEnabled = true;
        }
    }


    /// <summary>
    /// Takes a 0-based spot. The new overlay is sized to its button and placed at the button's
    /// position moved 20 lower in z, so a button at z 0 puts it at z -20.
    /// </summary>
    void SetSprite(int spot, GameObject overlayObject)
    {                   
        GameObject go = Instantiate(overlayObject) as GameObject;
        PackedSprite sprite = go.GetComponent<PackedSprite>();
        UIButton button = kenoButtonSpots[spot];
        Vector3 pos = button.transform.position;
        pos.z-= 20;
        sprite.transform.position = pos; 
        sprite.width = button.width;
        sprite.height = button.height;
        
        // The old overlay is destroyed only after the new one is built, and the slot then holds
        // just the new one.
        if (_overlaySpots[spot] != null)
        {
            Destroy(_overlaySpots[spot].gameObject);
        }

        _overlaySpots[spot] = sprite;

		// While the keno screen is closed, new overlays start hidden until Show reveals them.
		if (!kenoScreenOpen)
		{
			_overlaySpots[spot].Hide(true);
		}
     }


    void OnEnable()
    {
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenOpen, new PublicCallback<float>(KenoScreenOpen));
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.KenoScreenClose, new PublicCallback<float>(KenoScreenClose));
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.KenoNumberSpotsMarked, new PublicCallback<int>(KenoSpotsMarked));
    }

    void OnDisable()
    {
 		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.KenoNumberSpotsMarked, new PublicCallback<int>(KenoSpotsMarked));
 		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenOpen, new PublicCallback<float>(KenoScreenOpen));
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.KenoScreenClose, new PublicCallback<float>(KenoScreenClose));
   }

	void KenoScreenOpen(float f)
	{
		kenoScreenOpen = true;
	}

	void KenoScreenClose(float f)
	{
		kenoScreenOpen = false;
	}

	void KenoSpotsMarked(int spots)
	{
		spotsMarked = spots;
		Debug.Log("Set Spots marked " + spots);
	}

    void Awake()
    {
        // Both arrays take their length from kenoButtonSpots, so every spot index passed in must
        // stay below the button count.
        _overlaySpots = new PackedSprite[kenoButtonSpots.Length];
        marked = new bool[kenoButtonSpots.Length];
        for (int i = 0; i < kenoButtonSpots.Length; i++)
        {
            _overlaySpots[i] = null;
            marked[i] = false;
        }
    
        Hide();

    }
}
