/*
 * Animates the bonus multiplier digit: ChooseMultiply starts a spin over six digit frames that
 * slows down and stops on the frame for the chosen multiplier. After a short delay the digit
 * slides left. Crossing triggerX broadcasts the multiplier value once. Crossing destroyX
 * broadcasts STPStartDealDraw and destroys the object. Update does nothing until ChooseMultiply is
 * called, and the caller must set triggerX and destroyX because they are not serialized.
 */
using UnityEngine;
using System.Collections;

public class STPBonusCardAnimationController : MonoBehaviour
{
	public float initialTime = 1f;
	public int numberOfPassesBeforeSlowing = 2;
	public float timeSlowdown = 1.2f;
	public PackedSprite digitAnimation;
	public int numFrames = 6;
	public float moveRate = 5f;
	public float secondsBeforeMoving = 1f;
	[System.NonSerialized]
	public float triggerX;
	[System.NonSerialized]
	public float destroyX;
	int frame = 0;
	float nextFrameTime;
	float frameTime;
	int targetFrame;
	int numberOfPasses;
	public enum AnimationState
	{
		None,
		MultiplySpin,
		Moving
	}
	AnimationState animationState = AnimationState.None;
	int multiply;
	bool triggered;
	
	/// <summary>
	/// Maps the multiplier to its digit frame (2→0, 3→1, 4→2, 5→3, 8→4, 10→5); any other value
	/// leaves targetFrame as it was. The spin starts on the target frame, so it must make full
	/// cycles to land there again.
	/// </summary>
	public void ChooseMultiply( int multiplySetting )
	{
		multiply = multiplySetting;
		frameTime = initialTime;
		nextFrameTime = Time.time + frameTime;
		switch( multiplySetting ) {
		  case 2:
			targetFrame = 0;
			break;
		  case 3:
			targetFrame = 1;
			break;
		  case 4:
			targetFrame = 2;
			break;
		  case 5:
			targetFrame = 3;
			break;
		  case 8:
			targetFrame = 4;
			break;
		  case 10:
			targetFrame = 5;
			break;
		}
		frame = targetFrame;
		numberOfPasses = 0;
		STPAudioManager.PlayMultiplySpin();
		digitAnimation.SetCurFrame( frame );
		animationState = AnimationState.MultiplySpin;
	}
	
	void Start()
	{
		triggered = false;
	}
	
	IEnumerator StartMoving()
	{
		yield return new WaitForSeconds( secondsBeforeMoving );
		animationState = AnimationState.Moving;
	}
	
	/// <summary>
	/// With the defaults (2 passes, 6 frames) the digit lands after 18 steps, three full cycles;
	/// once the second pass completes, each further step multiplies frameTime by timeSlowdown, e.g.
	/// 1.2 then 1.44 and so on.
	/// </summary>
	void Update()
	{
		if( animationState == AnimationState.None ) {
			return;
		}
		
		if( animationState == AnimationState.MultiplySpin ) {
			if( Time.time >= nextFrameTime ) {
				frame++;
				if( frame == numFrames ) {
					frame = 0;
				}
				digitAnimation.PlayAnim( 0, frame );
				if( frame == targetFrame ) {
					if( numberOfPasses < numberOfPassesBeforeSlowing ) {
						numberOfPasses++;
						if( numberOfPasses == numberOfPassesBeforeSlowing ) {
							frameTime = frameTime * timeSlowdown;
						}
					}
					else {
						// Setting None stops Update from acting while StartMoving waits
						// secondsBeforeMoving; the coroutine is started by name, so renaming
						// StartMoving breaks it.
						animationState = AnimationState.None;
						STPAudioManager.PlayMultiplyHit();
						StartCoroutine( "StartMoving" );
					}
				}
				else {
					if( numberOfPasses == numberOfPassesBeforeSlowing ) {
						frameTime = frameTime * timeSlowdown;
					}
				}
				nextFrameTime = Time.time + frameTime;
			}
		}
		else {
			Vector3 pos = digitAnimation.transform.position;
			pos.x -= moveRate * Time.deltaTime;
			digitAnimation.transform.position = pos;
			// The triggered flag makes STPSetMultiplier fire only once per object, even though the
			// digit keeps moving past triggerX.
			if( !triggered ) {
				if( digitAnimation.transform.position.x < triggerX ) {
					triggered = true;
					PublicMessenger<int>.Broadcast( PublicMessengerMessageType.STPSetMultiplier, multiply );
					}
			}
			if( digitAnimation.transform.position.x < destroyX ) {
				PublicMessenger<bool>.Broadcast( PublicMessengerMessageType.STPStartDealDraw, true );
				Destroy( gameObject );
			}
		}
	}
}
