/*
 * Runs a bonus wheel that drops onto the screen, plays the reveal animation for each filled slice,
 * lets the player spin once all eight slots hold a value, and rolls the prize into the game's
 * winnings. Update is a per-frame state machine built on the shared state and StartTime fields:
 * each timed state compares elapsed time with a configured duration, then sets the next state and
 * resets StartTime. doWheelAction or showWheel start a cycle, and spinButtonPressed and
 * goUpPressed move it on from input. addSegment fills slots in order around the two fixed red
 * slots, and Start and OnDestroy restore and save the filled slices through PlayerPrefs.
 */
using UnityEngine;

public class BuildAWheel_Wheel : SpinWheel 
{
	public GameObject background;
	public GameObject pointer;
	public GameObject MoveToPoint;
	
	public AudioClip dropSound;
	public AudioClip openSegmentSound;
	public AudioClip coinSound;
	
	public float InDuration;
	public float scaleNumberDuration; 
	public float OutDuration;
	public float CongratsTime;
	public float wheelDisplayTime;
	public float signShowTime = 1.0f;
	
	public float signPositionOffset = 170.0f;
		
	public	BuildAWheel_PlayScreenBehaviour	PlayScreen;
	
	/// <summary>
	/// Resting positions captured in Start; movingDown lerps from them toward MoveToPoint and
	/// signPosition, and movingUp and movingSignUp lerp back to them.
	/// </summary>
	protected Vector3 OriginalPosition;
	protected Vector3 OriginalSignPosition;
	/// <summary>
	/// Time the current state was entered; every timed state measures Time.time minus this, so each
	/// transition must reset it or the next state would finish at once.
	/// </summary>
	protected float StartTime;
	
	public enum State
	{
		offline,
		waitingForRollupToFinish,
		showingSign,
		movingDown,
		movingSignUp,
		fillNextSegment,
		fillingSegment,
		waitingForButtonPress,
		spinning,
		blinkAfterSpin,
		showCongrats,
		delayBeforeMovingUp,
		movingUp,
		rollup,
		finishRollingUp,
		reEnableGui,
	};
	
	/// <summary>
	/// Current step of Update's state machine; offline is the idle state and the only one in which
	/// the wheel button can be enabled.
	/// </summary>
	protected State state;
	/// <summary>
	/// Winnings base handed in by doWheelAction; the rollup counts from it to totalWinnings +
	/// spinWinnings and then stores that sum.
	/// </summary>
	protected int totalWinnings;
	protected int spinWinnings;
	protected int spinSegment;
	protected float RollupTime;
	protected bool IsSpinning;
	
	public AudioClip stopSound;

	
	/// <summary>
	/// Credit value per slot, indexed like segments; 0 means the slot is empty. Slots 2 and 6 are
	/// preset by resetWheelValues.
	/// </summary>
	int[] wheelValues;
	/// <summary>
	/// Count of slices added through addSegment, not counting the two preset slots; it maps to a
	/// slot index by skipping 2 and 6, so it ranges 0 to 6.
	/// </summary>
	int numSegmentsFilled;
	public BuildAWheel_segment[] segments;
	public BuildAWheel_animation[] animations;
	bool[] segmentRevealed;
	/// <summary>
	/// True after showWheel or an incomplete reveal, making delayBeforeMovingUp wait
	/// wheelDisplayTime; false skips that wait and lets movingDown go on to movingSignUp.
	/// </summary>
	bool extraDelay;
	
	
	public PackedSprite Wheel_Prompt; 
	public PackedSprite Wheel_Prompt_All;
	public PackedSprite spinButtonImage;
	public UIButton spinButton;
	
	public PackedSprite congratsBackground;
	public SpriteText congratsCreditsImage;
	public SpriteText congratsText;
	
	public GameObject alternateSign;
	/// <summary>
	/// Flipped each time the wheel finishes moving up, so alternateSign is shown on every other
	/// cycle.
	/// </summary>
	bool lastAlternateState;
	
	public UIButton wheelButton;
	public GameObject buildAWheelSign;
	/// <summary>
	/// When true the sign slides together with the wheel instead of staying put.
	/// </summary>
	bool moveSign;
	public float signUpTime;
	
	public GameObject previousImage;
	public SpriteText previousText;
	public SpriteText previousCreditsText;
	/// <summary>
	/// Prize of the last spin; Update shows the previous-win labels while it is nonzero and slot 0
	/// is empty, that is after a spin has reset the wheel.
	/// </summary>
	int previousAmount;
	
	/// <summary>
	/// Value sprites instantiated by segments; getMaterialFromVal picks the plain ones by value and
	/// addSegment picks the red ones when isRed is set.
	/// </summary>
	public GameObject mat_100;
	public GameObject mat_125;
	public GameObject mat_150;
	public GameObject mat_175;
	public GameObject mat_200;
	public GameObject mat_225;
	public GameObject mat_250;
	public GameObject mat_275;
	public GameObject mat_300;
	public GameObject mat_325;
	public GameObject mat_350;
	public GameObject mat_400;
	public GameObject mat_500;
	public GameObject mat_525;
	public GameObject mat_550;
	public GameObject mat_575;
	public GameObject mat_600;
	public GameObject mat_625;
	public GameObject mat_650;
	public GameObject mat_675;
	public GameObject mat_700;
	public GameObject mat_725;
	public GameObject mat_750;
	public GameObject mat_775;
	public GameObject mat_800;
	public GameObject mat_825;
	public GameObject mat_850;
	public GameObject mat_900;
	public GameObject mat_925;
	public GameObject mat_950;
	public GameObject mat_975;
	public GameObject mat_1000;
	public GameObject mat_1100;
	public GameObject mat_1200;
	public GameObject mat_1250;
	public GameObject mat_1300;
	public GameObject mat_1400;
	public GameObject mat_1500;
	public GameObject mat_1550;
	public GameObject mat_1600;
	public GameObject mat_1650;
	public GameObject mat_1700;
	public GameObject mat_1750;
	public GameObject mat_1800;
	public GameObject mat_1900;
	public GameObject mat_2000;
	public GameObject mat_2250;
	public GameObject mat_2500;
	public GameObject mat_2750;
	public GameObject mat_3000;
	public GameObject mat_3500;
	public GameObject mat_3750;
	public GameObject mat_4000;
	public GameObject mat_4000_red;
	public GameObject mat_5000_red;
	public GameObject mat_8000_red;
	public GameObject mat_10000_red;
	
	/// <summary>
	/// Set from addSegment's fillRemaining; chooses Wheel_Prompt_All over Wheel_Prompt when the
	/// wheel is next shown.
	/// </summary>
	bool revealingMultiple;
	/// <summary>
	/// loopTime of the slice animation that fillNextSegment just started; fillingSegment waits this
	/// long before looking for the next slice.
	/// </summary>
	float delayTime;

	/// <summary>
	/// Lowered sign position, MoveToPoint raised by signPositionOffset, computed once in Start.
	/// </summary>
	Vector3 signPosition;
	
	/// <summary>
	/// Both prompts are turned off whatever isHidden is; only Update's waitingForRollupToFinish
	/// step turns them on.
	/// </summary>
	public virtual void hide(bool isHidden)
	{
        wheel.renderer.enabled = !isHidden;
		background.renderer.enabled = !isHidden;
		pointer.renderer.enabled = !isHidden;

		Wheel_Prompt.renderer.enabled = false;
		Wheel_Prompt_All.renderer.enabled = false;
	}
	
	protected override bool RunWheelSlow () 
	{
		return true;
	}
	
	// Use this for initialization
	protected virtual void Start() 
	{
		// Congrats display and spin button stay hidden until showCongrats and
		// waitingForButtonPress turn them on.
		congratsBackground.renderer.enabled = false;
		congratsText.renderer.enabled = false;
		congratsCreditsImage.renderer.enabled = false;
		
		spinButton.Hide(true);
		spinButtonImage.renderer.enabled = false;
		
		// Captured before anything moves, since every lerp back up returns to these positions.
		OriginalPosition = transform.position;
		OriginalSignPosition = buildAWheelSign.transform.position;

		signPosition = MoveToPoint.transform.position;
		signPosition.y += signPositionOffset;
		

		//if duration is 0 use spinSound for the duration
		if( duration == 0 && spinSound != null )
		{
			duration = spinSound.length;
		}
		
		// Later code indexes slots 0 to 7 and presets 2 and 6 directly, so segments and animations
		// need at least eight entries.
		wheelValues = new int[segments.Length];
		segmentRevealed = new bool[segments.Length];
		// Presets slots 2 and 6 before restoring, so addSegment's index mapping places restored
		// slices around them.
		resetWheelValues();
		
		string tkey = string.Empty;
		
		//check player prefs for a saved game
		tkey = "numFilledSlices";
		// PlayerPrefs.GetInt returns 0 for a missing key, so with no saved game the loop restores
		// nothing.
		int numSaved = PlayerPrefs.GetInt(tkey);
	
		for(int i = 0; i < numSaved; i++)
		{
			//retrieve saved values  ( remember not all indexes are included! )
			tkey = "sliceValue" + i;
		
			int value = PlayerPrefs.GetInt(tkey);

			//add the value to the wheel 
			addSegment(value, false, false, true);
			
			// Cleared after every restore because addSegment ignores a second non-fill add while
			// addedSegment is set.
			addedSegment = false;
		}
		print ("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@ AWAKE " + numSaved);
	}
	
	protected override string getEasing()
	{
		return "easeInOutQuad";
	}
	
	protected override bool preRotate()
	{
		return true;
	}
	
	
	void Update()
	{
		// Previous-win labels show only when a spin has set previousAmount and the following reset
		// has emptied slot 0.
		bool showPrevious = previousAmount != 0 && wheelValues[0] == 0;
		previousImage.renderer.enabled = showPrevious;
		previousText.renderer.enabled = showPrevious;
		previousCreditsText.renderer.enabled = showPrevious;

		// Wheel button is enabled only when the game waits for a deal, the wheel is offline and
		// the deal button is enabled; any one failing disables it.
		bool buttonCondition = true;
		//If we're waiting for the player to deal, and there's nothing else going on.
		if( GameStateManagerBehaviour.GetState() != GameStateBehaviour.GameStateType.WaitingForDeal)
			buttonCondition = false;
		if( state != State.offline )
			buttonCondition = false;
		if( !PlayScreen.DealButton.controlIsEnabled )
			buttonCondition = false;
		
		if( buttonCondition )
		{
			wheelButton.SetControlState(UIButton.CONTROL_STATE.NORMAL, true);
		}
		else
		{
			wheelButton.SetControlState(UIButton.CONTROL_STATE.DISABLED, true);
		}
			
		// Entered from doWheelAction; holds until the game reaches WaitingForDeal, then shows the
		// prompt and disables betting, deal and other controls until reEnableGui turns them back
		// on.
		if(state == State.waitingForRollupToFinish)
		{
			if( GameStateManagerBehaviour.GetState() == GameStateBehaviour.GameStateType.WaitingForDeal )
			{
				StartTime = Time.time;
				Wheel_Prompt.renderer.enabled = !revealingMultiple;
				Wheel_Prompt_All.renderer.enabled = revealingMultiple;

				BettingSystem.GetInstance().GetInterface().DeactivateAllBetButtons(0);
				Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0);
				Messenger<float>.Broadcast(MessengerMessageType.DisableMoreGamesButtons, 0);
				Messenger<float>.Broadcast(MessengerMessageType.DisablePickButton, 0);	
				Messenger<bool>.Broadcast(MessengerMessageType.DisableVPLogo, true);	
				
				state = State.showingSign;
			}
		}
		else if(state == State.showingSign)
		{
			// Prompt stays up for signShowTime seconds before the drop starts.
			if( (Time.time - StartTime) >= signShowTime )
			{
				StartTime = Time.time;
				Wheel_Prompt.renderer.enabled = false;
				Wheel_Prompt_All.renderer.enabled = false;

				AudioManagerBehaviour.Instance.PlayClip( dropSound ); 
				
				state = State.movingDown;
			}
		}
		else if(state == State.movingDown)
		{
			// Vector3.Lerp clamps t to 0..1, so once InDuration has passed the wheel rests exactly
			// at MoveToPoint.
			transform.position = Vector3.Lerp( OriginalPosition, MoveToPoint.transform.position, (Time.time-StartTime)/InDuration );

			//only if the first slice has been collected
			if( moveSign )
			{
				buildAWheelSign.transform.position = Vector3.Lerp(OriginalSignPosition, signPosition, (Time.time-StartTime)/InDuration );
			}
			
			if( (Time.time - StartTime) >= InDuration )
			{
				IsSpinning = false;
				AudioManagerBehaviour.Instance.Source.Stop();
				
				// The sign goes back up at once only in a doWheelAction cycle; after showWheel it
				// stays down and rises with the wheel in movingUp.
				if( moveSign && !extraDelay)
				{
					state = State.movingSignUp;
				}
				else
				{
					state = State.fillNextSegment;
				}
				StartTime = Time.time;
			}
		}
		else if(state == State.movingSignUp)
		{
			buildAWheelSign.transform.position = Vector3.Lerp(signPosition, OriginalSignPosition, (Time.time - StartTime) / signUpTime );
			if( (Time.time - StartTime) >= signUpTime )
			{
				moveSign = false;
				StartTime = Time.time;
				state = State.fillNextSegment;
			}
		}
		else if(state == State.fillNextSegment)
		{
			// Scans slots from 0 up for one holding a value whose animation is not yet enabled,
			// plays it, and fillingSegment waits its loopTime before returning here; this repeats
			// until no such slot is left. Example: with slots 0, 2 and 6 filled, 2 and 6 were
			// started by resetWheelValues, so only slot 0 plays.
			delayTime = 0;

			int i = 0;
			bool found = false;
			for(  i = 0; i < segments.Length; i++ )
			{
				if( wheelValues[ i ] > 0 && !animations[ i ].enabled )
				{
					delayTime = animations[i].loopTime;
					found = true;
					break;
				}
			}
			if(found)
			{
				AudioManagerBehaviour.Instance.PlayClip( openSegmentSound );
				animations[ i ].playAnimation();
				

				StartTime = Time.time;
				state = State.fillingSegment;
			}
			else // we didnt find one..we are done animating the wheel
			{
				//unless...we have a full wheel
				bool allProcessed = true;
				for( i = 0; i < segments.Length; i++ )
					allProcessed = allProcessed && wheelValues[ i ] > 0;

				// With all eight slots filled the player must spin; otherwise the wheel lingers
				// for wheelDisplayTime, as extraDelay is forced true, then moves up.
				if( allProcessed )
				{
					state = State.waitingForButtonPress;
				}
				else
				{
					StartTime = Time.time;
					extraDelay = true;
					state = State.delayBeforeMovingUp;	
				}

			}
		}
		else if(state == State.fillingSegment)
		{
			if( (Time.time-StartTime) >= delayTime )
			{
				state = State.fillNextSegment;
			}
		}
		else if(state == State.waitingForButtonPress)
		{
			// Remains here every frame until spinButtonPressed moves to spinning.
			spinButton.Hide(false);
			spinButtonImage.renderer.enabled = true;
		}
		else if(state == State.spinning)
		{
			
			if( !IsSpinning )			// corrects bug where the wheel with double rotate if it lands on the transition of two sections
		 	{
				IsSpinning = true;		// don't spin again
				WheelPoker_AudioManager.audInstance.stopPlayingSpinWaitSound();  
				
				// Pick one of the wheel slices to rotate to.
				int rand = Random.Range ( 0, 302 );
				
				if( rand <= 1 )
					spinSegment = 6;
				else if( rand <= 51 )
					spinSegment = 7;
				else if( rand <= 101 )
					spinSegment = 0;
				else if( rand <= 151 )
					spinSegment = 1;
				else if( rand <= 152 )
					spinSegment = 2;
				else if( rand <= 202 )
					spinSegment = 3;
				else if( rand <= 252 )
					spinSegment = 4;
				else if( rand <= 302 )
					spinSegment = 5;
				else
					print ("ERROR IN CHOOSING SEGMENT");
						

				// Prize is the chosen slot's value; previousAmount keeps it for the labels after
				// the wheel resets.
				spinWinnings = wheelValues[spinSegment];
				
				previousAmount = spinWinnings;
				previousText.Text = spinWinnings.ToString();
				
				spin(spinSegment);
			}

			
			// duration bounds the spin phase; Start sets it to the spin sound's length when it is
			// 0.
			if( (Time.time - StartTime) >= duration ){
				state = State.blinkAfterSpin;
				
				StartTime = Time.time;
				// Winning slice pulses for scaleNumberDuration, then the coin sound plays and the
				// congrats display opens.
				segments[spinSegment].startAnimating();
				AudioManagerBehaviour.Instance.PlayClip( stopSound );
			}
			
		}
		else if(state == State.blinkAfterSpin)
		{
			if( (Time.time - StartTime) >= scaleNumberDuration )
			{
				AudioManagerBehaviour.Instance.PlayClip( coinSound );
				state = State.showCongrats;
				StartTime = Time.time;
			}	
		}
		else if(state == State.showCongrats)
		{
			// Repeated every frame while the congrats show; goUpPressed can cut this state short.
			segments[spinSegment].stopAnimating();
			congratsBackground.renderer.enabled = true;
			congratsText.renderer.enabled = true;
			congratsCreditsImage.renderer.enabled = true;
			congratsText.Text = spinWinnings.ToString();
			
			if( (Time.time - StartTime) >= CongratsTime )
			{
				state = State.delayBeforeMovingUp;
				StartTime = Time.time;
			}
		}
		else if(state == State.delayBeforeMovingUp)
		{
			// extraDelay false, set by doWheelAction or goUpPressed, skips the wait entirely.
			if( (Time.time - StartTime) >= wheelDisplayTime || !extraDelay )
			{
				StartTime = Time.time;
				AudioManagerBehaviour.Instance.Source.Stop();
				AudioManagerBehaviour.Instance.PlayClip( dropSound );
				state = State.movingUp;
			}
		}
		else if(state == State.movingUp)
		{
			// Cleared so the next non-fill addSegment is accepted in the following cycle.
			addedSegment = false;
			transform.position = Vector3.Lerp( MoveToPoint.transform.position, OriginalPosition, (Time.time-StartTime)/OutDuration );
			if( moveSign )
			{
				buildAWheelSign.transform.position = Vector3.Lerp(signPosition, OriginalSignPosition, (Time.time-StartTime)/OutDuration );				
			}
			
			if( (Time.time - StartTime) >= OutDuration )
			{
				AudioManagerBehaviour.Instance.Source.Stop();
				
				lastAlternateState = !lastAlternateState;
				alternateSign.renderer.enabled = lastAlternateState;
				
				//if the wheel is full
				bool full = true;
				// A rollup runs only when every slot is filled, which is only the case after a
				// spin; otherwise the wheel just restores the controls.
				for( int i = 0; i < segments.Length; i++ )
					full = full && wheelValues[i] > 0;
				
				//do the rollup!
				if(full)				
				{
					state = State.rollup;
								
					StartTime = Time.time;
					
					BuildAWheel_DealingSystem dealSystem = (BuildAWheel_DealingSystem)DealingSystem.GetInstance();
					RollupTime = dealSystem.CalculateRollupDuration(spinWinnings);
					
					dealSystem.SpinRollupStart(spinWinnings);
				}
				else
				{
					state = State.reEnableGui;
				}
			}
		}
		else if(state == State.rollup)
		{
			// Runs for a single frame: starts the counting coroutine from totalWinnings to
			// totalWinnings + spinWinnings, swaps the labels and broadcasts, then leaves so the
			// coroutine is started only once.
			PlayScreen.SetJamButtonEnabled(0.0f);
			StartCoroutine(PlayScreen.ManualRollup(totalWinnings,totalWinnings + spinWinnings, RollupTime ));
			PlayScreen.WheelWinLabel.Hide(true);
			PlayScreen.WinLabel.Hide(false);

			Messenger<WinningsInfo>.Broadcast(MessengerMessageType.RollUpWinnings, new WinningsInfo(spinWinnings, RollupTime) );
			state = State.finishRollingUp;
		}
		else if(state == State.finishRollingUp)
		{
			// Ends when the play screen stops rolling or RollupTime has passed, whichever is
			// first, then stores the new total and empties the wheel back to its two preset slots.
			if( !PlayScreen.StillRollingUp() || (Time.time - StartTime) >= RollupTime )
			{
				totalWinnings += spinWinnings;
				GameStateManagerBehaviour.SetGameSpecificWinnings(totalWinnings);
				
				state = State.reEnableGui;
				PlayScreen.SetJamButtonDisabled(0.0f);
				((BuildAWheel_DealingSystem)DealingSystem.GetInstance()).SpinCompleted();
				
				resetWheelValues();				
			}
		}
		else if(state == State.reEnableGui)
		{
			// Undoes the disabling done in waitingForRollupToFinish or showWheel and returns to
			// offline, which lets the wheel button enable again.
			congratsBackground.renderer.enabled = false;
			congratsText.renderer.enabled = false;
			congratsCreditsImage.renderer.enabled = false;
			
			BettingSystem.GetInstance().GetInterface().ActivateAllBetButtons (0);
			Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonEnabled, 0);
			Messenger<float>.Broadcast(MessengerMessageType.EnableMoreGamesButtons, 0);
			Messenger<float>.Broadcast(MessengerMessageType.EnablePickButton, 0);
			Messenger<bool>.Broadcast(MessengerMessageType.EnableVPLogo, true);	
			
			state = State.offline;
		}
	}
	
	public void spinButtonPressed()
	{
		// spinning measures duration from this StartTime, so it is reset here.
		StartTime = Time.time;
		state = State.spinning;
		spinButton.Hide(true);
		spinButtonImage.renderer.enabled = false;
	}
	
	public void showWheel()
	{
		// On-demand display: extraDelay true keeps the wheel on screen for wheelDisplayTime, and
		// totalWinnings is zeroed because no hand's winnings are involved.
		hide(false);
		
		extraDelay = true;
		
		StartTime = Time.time;
		totalWinnings = 0;
		
		BettingSystem.GetInstance().GetInterface().DeactivateAllBetButtons(0);
		Messenger<float>.Broadcast(MessengerMessageType.SetDealButtonDisabled, 0);
		Messenger<float>.Broadcast(MessengerMessageType.DisableMoreGamesButtons, 0);
		Messenger<float>.Broadcast(MessengerMessageType.DisablePickButton, 0);
		Messenger<bool>.Broadcast(MessengerMessageType.DisableVPLogo, true);	
				
		AudioManagerBehaviour.Instance.PlayClip( dropSound ); 

		// With slot 0 empty the sign slides down and back up with the wheel.
		moveSign = wheelValues[0] == 0;
		state = State.movingDown;
	}
	
	public void doWheelAction(int winnings)
	{
		// Stores the hand's winnings as the rollup base; extraDelay false means the wheel rises
		// without waiting once the reveal ends.
		totalWinnings = winnings;
		extraDelay = false;
		
		StartTime = Time.time;
		
		// Slot 0 filled but not yet animated means its first slice arrives in this cycle, so the
		// sign moves down with the wheel and rises alone in movingSignUp.
		if( wheelValues[ 0 ] > 0 && !animations[ 0 ].enabled )
		{
			moveSign = true;
		}
		else
		{
			moveSign = false;		
		}
		
		state = State.waitingForRollupToFinish;
	}
	
	public void resetTotal()
	{
		totalWinnings = 0; 
	}
	
	public void resetWheelValues()
	{
		// Empties every slot and restarts each animation, then presets the two fixed red slices.
		Debug.Log("NumSegmentsFilled Reset");
		numSegmentsFilled = 0;
		
		for( int i = 0; i < segments.Length; i++ )
		{
			wheelValues[ i ] = 0;
			segmentRevealed[i] = false;
			
			animations[i].resetAnimation();
		}
		
		wheelValues[2] = 4000;
		segments[2].SetSprite(mat_4000_red);
		segmentRevealed[2] = true;
		animations[2].playAnimation();
		
		wheelValues[6] = 10000;
		segments[6].SetSprite(mat_10000_red);
		segmentRevealed[6] = true;
		animations[6].playAnimation();
		
		_lastSegment = 0;
		
		Quaternion q = wheel.transform.rotation;
		q.z = 0;
		wheel.transform.rotation = q;
	}
	
	//adds a segment to the wheel -- unless it's full
	//fillRemaining will finish filling out the wheel, but will stay in the correct order
	public void addSegment(int val, bool isRed, bool fillRemaining, bool showImmediate = false)
	{
		// Maps fill count to slot by skipping 2 and 6: counts 0 and 1 go to slots 0 and 1, counts
		// 2 to 4 to slots 3 to 5, count 5 to slot 7, and count 6 gives 8 and is rejected as full.
		revealingMultiple = fillRemaining;
		int index = numSegmentsFilled;
		
		if(numSegmentsFilled >= 2)
			index += 1;
		
		if(numSegmentsFilled >= 5)
			index +=1;
		
		//the wheel is full, don't add
		if( index > 7)
			return;
		
		print ("@@@@@@@@@@@@@@@@@@@@@@@@@INDEX " + index);
		
		//if remaining is cleared, don't add, we'll add em all at the last one
		if( !fillRemaining && addedSegment )
			return;
		
		Debug.Log("Index:" + index);
		
		wheelValues[ index ] = val;
		
		// Only 4000, 5000, 8000 and 10000 have red sprites; any other red value keeps the slot's
		// current sprite.
		if( isRed )
		{
			if( val == 4000 )
				segments[index].SetSprite(mat_4000_red);
			if( val == 5000 )
				segments[index].SetSprite(mat_5000_red);
			if( val == 8000 )
				segments[index].SetSprite(mat_8000_red);
			if( val == 10000 )
				segments[index].SetSprite(mat_10000_red);
		}
		else
		{
			print ("segment amount " + val);
			// getMaterialFromVal returns null for values it does not list.
			segments[ index ].SetSprite( getMaterialFromVal( val ));
			
		}
		
		if( showImmediate )
		{
			animations[ index ].endAnimation();
		}
	
		Debug.Log("NumSegmentsFilled Increased");
		numSegmentsFilled++;
		
		addedSegment = true;
		
		// Fills every later free slot with the same value and colour by recursion, with
		// showImmediate false. Example: count 3 fills slot 4, then 5, then 7, and stops at 7.
		if(fillRemaining && index < 7)
			addSegment(val, isRed, fillRemaining, false);
	}
	
	bool addedSegment;
	
	/// <summary>
	/// Skips the rest of the congrats or the display wait by clearing extraDelay, which
	/// delayBeforeMovingUp reads.
	/// </summary>
	public void goUpPressed()
	{
		if( state == State.showCongrats )
		{
			extraDelay = false;
			state = State.delayBeforeMovingUp;
			StartTime = Time.time;
		}
		else if( state == State.delayBeforeMovingUp )
		{
			extraDelay = false;
		}
	}
	
	/// <summary>
	/// Returns the plain sprite prefab for a listed value, or null for any other value.
	/// </summary>
	GameObject getMaterialFromVal( int val )
	{
		switch( val )
		{
			case 100:
				return mat_100;
			case 125:
				return mat_125;
			case 150:
				return mat_150;
			case 175:
				return mat_175;
			case 200:
				return mat_200;
			case 225:
				return mat_225;
			case 250:
				return mat_250;
			case 275:
				return mat_275;
			case 300:
				return mat_300;
			case 325:
				return mat_325;
			case 350:
				return mat_350;
			case 400:
				return mat_400;
			case 500:
				return mat_500;
			case 525:
				return mat_525;
			case 550:
				return mat_550;
			case 575:
				return mat_575;
			case 600:
				return mat_600;
			case 625:
				return mat_625;
			case 650:
				return mat_650;
			case 675:
				return mat_675;
			case 700:
				return mat_700;
			case 725:
				return mat_725;
			case 750:
				return mat_750;
			case 775:
				return mat_775;
			case 800:
				return mat_800;
			case 825:
				return mat_825;
			case 850:
				return mat_850;
			case 900:
				return mat_900;
			case 925:
				return mat_925;
			case 950:
				return mat_950;
			case 975:
				return mat_975;
			case 1000:
				return mat_1000;
			case 1100:
				return mat_1100;
			case 1200:
				return mat_1200;
			case 1250:
				return mat_1250;
			case 1300:
				return mat_1300;
			case 1400:
				return mat_1400;
			case 1500:
				return mat_1500;
			case 1550:
				return mat_1550;
			case 1600:
				return mat_1600;
			case 1650:
				return mat_1650;
			case 1700:
				return mat_1700;
			case 1750:
				return mat_1750;
			case 1800:
				return mat_1800;
			case 1900:
				return mat_1900;
			case 2000:
				return mat_2000;
			case 2250:
				return mat_2250;
			case 2500:
				return mat_2500;
			case 2750:
				return mat_2750;
			case 3000:
				return mat_3000;
			case 3500:
				return mat_3500;
			case 3750:
				return mat_3750;
			case 4000:
				return mat_4000;
		}
		return null;
	}
	
	/// <summary>
	/// Saving on destroy lets Start rebuild the same slices the next time the wheel is created.
	/// </summary>
	void OnDestroy()
	{
		SaveWheelStats();
		
	}
	
	/// <summary>
	/// Writes the count and one value per fill order under sliceValue keys, using the same skip of
	/// slots 2 and 6 as addSegment, so Start's replay through addSegment lands each value in its
	/// original slot.
	/// </summary>
	private void SaveWheelStats()
	{
		int value = 0;
		
		string tkey = string.Empty;
		tkey = "numFilledSlices";
		value = numSegmentsFilled;
		Debug.Log ("Saving NumSegments:"+numSegmentsFilled);
		PlayerPrefs.SetInt(tkey, value);
		int index;
		for( int i = 0; i < numSegmentsFilled; i++ )
		{
			index = i;
			
			//update the index to be correct
			if(i >= 2)
				index ++;
			if(i >= 5)
				index ++;
			
			tkey = "sliceValue" + i;
			value = wheelValues[index];
			
			PlayerPrefs.SetInt( tkey, value);
		}
	}
}
