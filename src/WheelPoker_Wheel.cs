/*
 * Runs the bonus wheel as a frame-driven state machine started by spinWithAmount. The wheel slides
 * in to MoveToPoint, spins to the chosen segment, blinks its lights and slides back. It then rolls
 * the win display up by the spin amount, adds that to the running total and calls the dealing
 * system's SpinCompleted. State 0 is idle, and totalWinnings builds across spins until resetTotal.
 */
using UnityEngine;

public class WheelPoker_Wheel : SpinWheel
{
    public GameObject background;
    public GameObject pointer;
	public WheelPoker_lightBlinking Lights;
    public GameObject MoveToPoint;
	public float InDuration;
	public float WaitDuration;
	public float OutDuration;
	public WheelPoker_PlayScreen PlayScreen;
	
	protected Vector3 OriginalPosition;
	protected float StartTime;
	protected int state;
    protected int totalWinnings;
    protected int spinWinnings;
    protected int spinSegment;
    protected float RollupTime;
	protected bool IsSpinning;
	
	public AudioClip stopSound;
	
	public virtual void hide(bool isHidden)
	{
		wheel.renderer.enabled = !isHidden;
		background.renderer.enabled = !isHidden;
		pointer.renderer.enabled = !isHidden;
		Lights.renderer.enabled = false;
	}
	
	protected override bool RunWheelSlow()
	{
		return true;
	}
	
    protected virtual void Start()
    {
        OriginalPosition = transform.position;

        // A zero duration falls back to the spin sound's length, which state 2 uses as the spin
        // time.
        if (duration == 0 && spinSound != null)
        {
            duration = spinSound.length;
        }
    }
    
    protected override string getEasing()
    {
        return "easeInOutQuad";
    }
    
    protected override bool preRotate()
    {
        return true;
    }
	
	
	private void Update()
	{
		//move in
		if(state == 1)
		{
			// Vector3.Lerp clamps its fraction to 0..1, so the wheel stops exactly on MoveToPoint
			// even if a frame overshoots InDuration.
			transform.position = Vector3.Lerp(OriginalPosition, MoveToPoint.transform.position, (Time.time - StartTime)/InDuration);
			if(Time.time - StartTime >= InDuration)
			{
                IsSpinning = false;
				state = 2;
				StartTime = Time.time;
			}
		}
		//spinning
		else if(state == 2)
		{
            // IsSpinning is cleared on entering state 2, so spin runs only once; the same step
            // stops the wait sound started with the spin button.
            if(!IsSpinning)
            {
                IsSpinning = true;
                WheelPoker_AudioManager.audInstance.stopPlayingSpinWaitSound();
                spin(spinSegment);
            }
            
			if(Time.time - StartTime >= duration)
			{
				state = 3;
				StartTime = Time.time;
				AudioManagerBehaviour.Instance.PlayClip(stopSound);
			}
		}
		//landed; turn on lights
		else if(state == 3)
		{
			Lights.enableBlinking();
			if(Time.time - StartTime >= WaitDuration)
			{
				state = 4;
				StartTime = Time.time;
			}
		}
		//move away and start rolling up
		else if(state == 4)
		{
			transform.position = Vector3.Lerp(MoveToPoint.transform.position, OriginalPosition, (Time.time - StartTime)/OutDuration);
           
			if(Time.time - StartTime >= OutDuration)
			{
				state = 5;
				StartTime = Time.time;
                WheelPoker_DealingSystem DealingSystem = (WheelPoker_DealingSystem) WheelPoker_DealingSystem.GetInstance();
                // State 5 follows on the next frame, and the StartTime set here times the rollup
                // checked in state 6.
                RollupTime = DealingSystem.CalculateRollupDuration(spinWinnings);
				DealingSystem.SpinRollupStart();
				Lights.disableBlinking();
			}
		}
		//in case we need to delay
		else if(state == 5)
		{
			PlayScreen.SetJamButtonEnabled(0f);
			// Counts from the running total to the total plus this spin; for example, 500 to 700
			// for a 200 spin.
			StartCoroutine(PlayScreen.ManualRollup(totalWinnings, totalWinnings+spinWinnings, RollupTime));
			state = 6;
		}
		//wait for rollup to finish
		else if(state == 6)
		{
			// Ends when the rollup reports done or RollupTime has passed, whichever comes first.
			if (!PlayScreen.StillRollingUp() || Time.time - StartTime >= RollupTime)
			{
                totalWinnings += spinWinnings;
                GameStateManagerBehaviour.SetGameSpecificWinnings(totalWinnings);
				state = 0;
                		Messenger<bool>.Broadcast(MessengerMessageType.DisableVPLogo, false);
				PlayScreen.SetJamButtonDisabled(0f);
				WheelPoker_DealingSystem DealingSystem = (WheelPoker_DealingSystem) WheelPoker_DealingSystem.GetInstance();
				// Hides the wheel and releases dealing, which resumes 0.5 s later.
				DealingSystem.SpinCompleted();
			}
		}
	}
	
	public void spinWithAmount(int endSegment, int endAmount)
	{
        // The dealing system derives the segment from the amount, so the two match.
        spinSegment = endSegment;
        spinWinnings = endAmount;
		StartTime = Time.time;
		state = 1;
	}
    
    public void resetTotal()
    {
        totalWinnings = 0;
    }
}
