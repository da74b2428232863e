/*
 * Runs a bonus wheel round: a press picks a weighted random segment and works out three prizes.
 * Each prize is an entry of a fixed table, taken at that segment or two places either side, times
 * one of the multiplier panel's three multipliers. The round then goes through countdown, wheel
 * slide-down, spin, slide-up and a congratulations wait before paying out. Update drives the round
 * as boolean phases, each switching on the next. The wheel's completeHandler brings control back
 * through onComplete and the clearWheel coroutine. Prizes are fixed in spinWheel before any
 * animation, so the spin only shows a result already held in _winAmount and paid by setCash.
 */
using UnityEngine;
using System.Collections;

public class SpinFeverButtonPanel:MonoBehaviour
{
	/// <summary>
	/// Seconds between each flip of the lit spin button while it blinks.
	/// </summary>
	private const float PULSATE_TIME = 0.75f;
	private const float COUNTDOWN_TICK = 1f;
	/// <summary>
	/// The countdown shows 5, 4, 3, 2 and 1 one tick apart, then 0 as the wheel starts to slide.
	/// </summary>
	private const int COUNTDOWN_START_NO = 5;
	private const float CONGRATS_CLEAR_DELAY = 5f;
	/// <summary>
	/// Slide speed in units per second; the 680 units between the two Y limits take about 1.66 s.
	/// </summary>
	private const float WHEEL_ANIMATION_SPEED = 410f;
	private const float WHEEL_ANIMATION_Y_BOTTOM = -372f;
	private const float WHEEL_ANIMATION_Y_TOP = 308f;
	private const float WHEEL_CLEAR_DELAY = 2f;
	/// <summary>
	/// spinWheel, showButton and hideButton play this with 2, 1 and 0 as the second argument.
	/// </summary>
	private const string BACKGROUND_ANIMATION = "background";

	public AudioClip countDownSound;
	public AudioClip waitingToSpinSound;
	public AudioClip soundOnWheelStop;
	public AudioClip slidingDownSound;
	
	public UIButton spinButtonOn;
	public UIButton spinButtonOff;
	public PackedSprite background;
	
	public SpinFeverWheel wheel;
	public SpinFeverMultiplierPanel multiplierPanel;
	public GameObject paytables;
	public SpinFeverPlayScreenInterfaceBehaviour buttonPanel;
	public SpinFeverWinPanel winPanel;
	public PackedSprite countDownPanel;
	public UIButton countDownBackground;
	public SpriteText countDownText;
	public SpriteText CountDownPanelText;
	
	public GameObject PickButton;
	
	private float _pulsateTimer;
	private bool _movingDown = false;
	private bool _movingUp = false;
	
	private bool _pulsating = false;
	
	private bool _countingDown = false;
	private bool _congrats = false;
	private int _countDownNo;
	private float _countDownTimer = 0f;
	private float _congratsTimer = 0f;
	
	private int _winIndex = 0;
	/// <summary>
	/// Twenty entries, indexed by segment minus one; spinWheel reads the chosen entry and the
	/// entries two places either side, wrapping around the ends.
	/// </summary>
	private int[] _wins = {50,
							25, 800, 80, 4000, 20,
							45, 50, 90, 75, 80, 25, 50, 100, 225, 350, 400, 275, 300, 1000};
	/// <summary>
	/// Red, yellow and blue prizes with multipliers applied, in that order; their sum is both shown
	/// and paid.
	/// </summary>
	private int[] _winAmount = new int[3];
	
	/// <summary>
	/// Both buttons call spinWheel on press. The buttons, win panel, wheel and countdown panel all
	/// start hidden, and the wheel reports completion to onComplete.
	/// </summary>
	void Start()
	{	
		spinButtonOn.scriptWithMethodToInvoke = this;
		spinButtonOn.methodToInvoke = "spinWheel";
		spinButtonOn.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		spinButtonOff.scriptWithMethodToInvoke = this;
		spinButtonOff.methodToInvoke = "spinWheel";
		spinButtonOff.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
		
		winPanel.clear();
		winPanel.hide();
		spinButtonOn.renderer.enabled = false;
		spinButtonOff.renderer.enabled = false;
		
		wheel.completeHandler = onComplete;
		wheel.hide();
		
		disableCountDownPanel();
	}
	
	void Update()
	{	
		// The timer restarts at zero rather than carrying the remainder, so each blink lasts at
		// least PULSATE_TIME.
		if(_pulsating)
		{
			_pulsateTimer += Time.deltaTime;
			if(_pulsateTimer >= PULSATE_TIME)
			{
				_pulsateTimer = 0f;
				spinButtonOn.renderer.enabled = !spinButtonOn.renderer.enabled;
			}
		}
		
		if(_countingDown)
		{	
			_countDownTimer += Time.deltaTime;
			if(_countDownTimer >= COUNTDOWN_TICK)
			{
				_countDownTimer = 0f;
				_countDownNo--;
				
				// At zero the countdown ends and the slide-down starts in the same frame; the
				// countdown sound is stopped before the slide sound plays.
				if(_countDownNo <= 0)
				{
					_countingDown = false;
					_movingDown = true;
					
					countDownText.Text = "0";
					CountDownPanelText.Text = "0";
					
					AudioManagerBehaviour.Instance.Source.Stop();
					AudioManagerBehaviour.Instance.PlayClip(slidingDownSound);
					disableCountDownPanel();
					showBonusBackground();
					
					wheel.show();
				}
				else
				{
					countDownText.Text = _countDownNo.ToString();
					CountDownPanelText.Text = _countDownNo.ToString();
				}
			}
		}
		
		if(_movingDown)
		{
			// The wheel may pass the bottom limit in one frame; it is then snapped exactly onto
			// the limit before spinning.
			wheel.transform.Translate(Vector3.down * Time.deltaTime * WHEEL_ANIMATION_SPEED);
			if(wheel.transform.position.y <= WHEEL_ANIMATION_Y_BOTTOM)
			{	
				AudioManagerBehaviour.Instance.Source.Stop();
				wheel.transform.position = new Vector3(wheel.transform.position.x, WHEEL_ANIMATION_Y_BOTTOM, wheel.transform.position.z);
				// Adding one turns the table index back into the 1-based segment from
				// calcRandomSegment.
				wheel.spin(_winIndex + 1);
				_movingDown = false;
				winPanel.show();
			}
		}
		
		// Set by clearWheel; reaching the top hides the wheel and starts the congratulations wait.
		if(_movingUp)
		{
			wheel.transform.Translate(Vector3.up * Time.deltaTime * WHEEL_ANIMATION_SPEED);
			if(wheel.transform.position.y >= WHEEL_ANIMATION_Y_TOP)
			{	
				wheel.hide();
				_movingUp = false;
				_congrats = true;
				_congratsTimer = 0f;
			}
		}
		
		if(_congrats)
		{	
			_congratsTimer += Time.deltaTime;
			// The wait ends two seconds before the waiting-to-spin clip would finish; a clip
			// shorter than two seconds ends it on the next frame.
			if(_congratsTimer > waitingToSpinSound.length - 2f)
			{
				Debug.Log("Win Panel Finished");
				_congrats = false;
				winPanel.hide();
				hideBonusBackground();
				
				// Cash is only credited here, at the very end of the round.
				setCash();
			}
		}
	}
	
	/// <summary>
	/// skipCountDown true sends the wheel straight into the slide-down; false shows the countdown
	/// first, and the slide starts when it reaches zero.
	/// </summary>
	public void spinWheel(bool skipCountDown)
	{	
		_winIndex = calcRandomSegment() - 1;
		// Left neighbour two places back, wrapping: with 20 entries, _winIndex 0 gives 18, 1 gives
		// 19 and 5 gives 3.
		int lIndex = _winIndex - 2 < 0 ? (_winIndex == 1 ? _wins.Length - 1 : _wins.Length - 2) : _winIndex - 2;
		_winAmount[0] = _wins[lIndex] * multiplierPanel.flushMultiplier;
		int mIndex = _winIndex;
		_winAmount[1] = _wins[mIndex] * multiplierPanel.fullHouseMultiplier;
		// Right neighbour two places on, wrapping: _winIndex 18 gives 0 and 19 gives 1.
		int rIndex = (_winIndex + 2) % _wins.Length;
		_winAmount[2] = _wins[rIndex] * multiplierPanel.fourOfKindOrBetterMultiplier;
		
		// The wheel gets the same multipliers used for the prizes.
		wheel.flushMultiplier = multiplierPanel.flushMultiplier;
		wheel.fullHouseMultiplier = multiplierPanel.fullHouseMultiplier;
		wheel.fourOfKindOrBetterMultiplier = multiplierPanel.fourOfKindOrBetterMultiplier;
		
		winPanel.clear();
		winPanel.setRed(_wins[lIndex], multiplierPanel.flushMultiplier);
		winPanel.setYellow(_wins[mIndex], multiplierPanel.fullHouseMultiplier);
		winPanel.setBlue(_wins[rIndex], multiplierPanel.fourOfKindOrBetterMultiplier);
		winPanel.setTotal(_winAmount[0] + _winAmount[1] + _winAmount[2]);
		
		background.PlayAnim(BACKGROUND_ANIMATION, 2);
		Messenger<bool>.Broadcast(MessengerMessageType.JamRollup, true);
		// Hiding the buttons keeps them from showing while a round is in progress.
		disabledPulsateButton();
		
		if(!skipCountDown)
		{
			disableDisplay();
			enableCountDownPanel();
		}
		else
		{
			_movingDown = true;
			showBonusBackground();
			wheel.show();
		}
	}
	
	/// <summary>
	/// The button-press path plays the click and countdown sound, then always runs the countdown.
	/// </summary>
	public void spinWheel()
	{
		AudioManagerBehaviour.PlayButtonClick();
		AudioManagerBehaviour.Instance.PlayClip(countDownSound);
		spinWheel(false);
	}
	
	public void disableDisplay()
	{
		// hideBonusBackground hides this again at the end of the round.
		if(countDownBackground.IsHidden())
	    {
			countDownBackground.Hide(false);
 	    }
	}
	
	/// <summary>
	/// Shows both buttons and starts the blink; hideButton undoes each step.
	/// </summary>
	public void showButton()
	{
		spinButtonOn.renderer.enabled = true;
		spinButtonOff.renderer.enabled = true;
		background.PlayAnim(BACKGROUND_ANIMATION, 1);
		enablePulsateButton();
	}
	
	public void hideButton()
	{
		spinButtonOn.renderer.enabled = false;
		spinButtonOff.renderer.enabled = false;
		background.PlayAnim(BACKGROUND_ANIMATION, 0);
		disabledPulsateButton();
	}
	
	/// <summary>
	/// The win panel stays visible for WHEEL_CLEAR_DELAY seconds before the buttons hide and the
	/// slide-up begins.
	/// </summary>
	public void onComplete()
	{
		AudioManagerBehaviour.Instance.PlayClip(soundOnWheelStop);
		StartCoroutine(this.clearWheel());
	}

	private IEnumerator clearWheel()
	{
		yield return new WaitForSeconds(WHEEL_CLEAR_DELAY);
		hideButton();
		_movingUp = true;
		AudioManagerBehaviour.Instance.PlayClip(waitingToSpinSound);
	}
	
	private void enablePulsateButton()
	{
		spinButtonOn.Hide(false);
		spinButtonOff.Hide(false);
		_pulsating = true;
		_pulsateTimer = 0f;
	}
	
	private void disabledPulsateButton()
	{
		spinButtonOn.Hide(true);
		spinButtonOff.Hide(true);
		_pulsating = false;
		_pulsateTimer = 0f;
	}
	
	/// <summary>
	/// Resets the count and tick timer, so each call begins a fresh five-tick countdown.
	/// </summary>
	private void enableCountDownPanel()
	{	
		_countingDown = true;
		_countDownTimer = 0f;
		_countDownNo = COUNTDOWN_START_NO;
		countDownPanel.renderer.enabled = true;
		countDownText.renderer.enabled = true;
		CountDownPanelText.renderer.enabled = true;
		countDownText.Text = COUNTDOWN_START_NO.ToString();
		CountDownPanelText.Text = COUNTDOWN_START_NO.ToString();
	}
	
	/// <summary>
	/// Start calls this too, so the panel begins hidden with counters at their starting values.
	/// </summary>
	private void disableCountDownPanel()
	{
		_countingDown = false;
		_countDownTimer = 0f;
		_countDownNo = COUNTDOWN_START_NO;
		countDownPanel.renderer.enabled = false;
		countDownText.renderer.enabled = false;
		CountDownPanelText.renderer.enabled = false;
	}
	
	/// <summary>
	/// Hides the buttons, the background, the multiplier panel, the paytables and the button panel,
	/// so only the wheel and win panel stay on screen.
	/// </summary>
	private void showBonusBackground()
	{	
		spinButtonOn.renderer.enabled = false;
		spinButtonOff.renderer.enabled = false;
		background.renderer.enabled = false;
		toggleChildrenVisibility(multiplierPanel.gameObject, false);
		toggleChildrenVisibility(paytables, false);
		toggleChildrenVisibility(buttonPanel.gameObject, false);
		buttonPanel.hideMeters();
		
		int iHands = BettingSystem.GetInstance().GetNumberOfHandsAvailable();
		for(int i = 0; i < iHands; i++)
		{
		}
	
	}
	
	/// <summary>
	/// Undoes showBonusBackground and clears the multipliers for the next round. The cast needs the
	/// betting system instance to be a SpinFeverSplitBettingSystem, or it throws
	/// InvalidCastException.
	/// </summary>
	private void hideBonusBackground()
	{	
		background.renderer.enabled = true;
		background.PlayAnim(BACKGROUND_ANIMATION, 0);
		toggleChildrenVisibility(multiplierPanel.gameObject, true);
		toggleChildrenVisibility(paytables, true);
		toggleChildrenVisibility(buttonPanel.gameObject, true);
		buttonPanel.showMeters();
		countDownBackground.Hide(true);
		multiplierPanel.clear();
		
		int iHands = BettingSystem.GetInstance().GetNumberOfHandsAvailable();
		for(int i = 0; i < iHands; i++)
		{
			if(DealingSystem.GetInstance().Hands[i].GetWinnings() > 0)
            {
            }
		}
		
		((SpinFeverSplitBettingSystem)BettingSystem.GetInstance()).showBetLabels();
	}
	
	private void setCash()
	{
		// The win label and the cash credit use the same total that the win panel showed.
		Messenger<int>.Broadcast(MessengerMessageType.SetWinLabel, _winAmount[0] + _winAmount[1] + _winAmount[2]);
		GameStateManagerBehaviour.SetCash(GameStateManagerBehaviour.GetCash() + _winAmount[0] + _winAmount[1] + _winAmount[2]);
		Messenger<float>.Broadcast(MessengerMessageType.TestBetButtons, 0f);
	}
	
	/// <summary>
	/// Sets every MeshRenderer under go, go's own included, except one on PickButton, which keeps
	/// its state.
	/// </summary>
	private void toggleChildrenVisibility(GameObject go, bool visibility)
	{
		MeshRenderer[] renderers = go.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer meshRenderer in renderers)
		{
			if(meshRenderer.gameObject != PickButton)
			{
				meshRenderer.enabled = visibility;
			}
		}
	}
	
	/// <summary>
	/// Weighted pick of a segment from 1 to 20. Random.Range with int arguments returns an int from
	/// 0 to 423, so each branch's weight is its threshold minus the previous one. Segment 2 covers
	/// 1 to 38, 38 chances in 424, while segment 1 covers only 0.
	/// </summary>
	private int calcRandomSegment()
	{
		int index = 0;
		float rand = Random.Range(0, 424);

		if (rand < 1f)
		{
			index = 1;
		}
		else if (rand < 39f)
		{
			index = 2;
		}
		else if (rand < 40f)
		{
			index = 3;
		}
		else if (rand < 65f)
		{
			index = 4;
		}
		else if (rand < 66f)
		{
			index = 5;
		}
		else if (rand < 111f)
		{
			index = 6;
		}
		else if (rand < 151f)
		{
			index = 7;
		}
		else if (rand < 201f)
		{
			index = 8;
		}
		else if (rand < 251f)
		{
			index = 9;
		}
		else if (rand < 301f)
		{
			index = 10;
		}
		else if (rand < 326f)
		{
			index = 11;
		}
		else if (rand < 380f)
		{
			index = 12;
		}
		else if (rand < 391f)
		{
			index = 13;
		}
		else if (rand < 401f)
		{
			index = 14;
		}
		else if (rand < 412f)
		{
			index = 15;
		}
		else if (rand < 420f)
		{
			index = 16;
		}
		else if (rand < 421f)
		{
			index = 17;
		}
		else if (rand < 422f)
		{
			index = 18;
		}
		else if (rand < 423f)
		{
			index = 19;
		}
		else if (rand < 424f)
		{
			index = 20;
		}
		
		print("SEGMENT: " + index);
		
		return index;
	}
}
