/*
 * Base for a wheel that turns its wheel object to a requested segment with iTween's RotateBy and
 * reports when the tween ends. spin goes through preRotate, which a subclass can override to
 * refuse a spin, and then doRotate, which turns relative to _lastSegment and updates it. iTween
 * then sends onComplete to this object, which calls completeHandler. Subclasses supply the easing
 * and can change the turn count, slow mode and sound.
 */
using UnityEngine;
using System.Collections;

public abstract class SpinWheel: MonoBehaviour
{
	public delegate void CompleteHandler();

	public GameObject wheel;
	public int numberOfSegments;
	public AudioClip spinSound;

	public CompleteHandler completeHandler;

	private float _duration;
	
	protected int _lastSegment;

	protected abstract string getEasing();
	
	public virtual void spin(int endSegment)
	{
		this.spin(this.duration, endSegment);
	}

	public virtual void spin(float animDuration, int endSegment)
	{
		if (this.preRotate())
		{
			this.doRotate(animDuration, endSegment);
		}
	}
	
	protected virtual bool preRotate()
	{
		return true;
	}
	
	protected virtual bool RunWheelSlow()
	{
		return false;
	}

	private void doRotate(float animDuration, int endSegment)
	{
		// Segments to move from the last stop: with 20 segments, last 5 and end 3 gives (20 - 2) %
		// 20 = 18.
		int actualSegment = (this.numberOfSegments + (endSegment - this._lastSegment)) % this.numberOfSegments;
		print("New Segment: " + endSegment + ", last segment: " + this._lastSegment + ", actual Segment: " + actualSegment);		
		_lastSegment = endSegment;
		
		Hashtable iTweenArgs = new Hashtable();

		float value = calcRotationAngle(actualSegment);

		// Slow mode keeps only two whole turns plus the fraction: -4.1 gives fPart -0.1 and a
		// final value of -2.1.
		if (RunWheelSlow() && (value < -2f) )
		{
			float fPart = value - Mathf.Ceil( value );
			value = -2f + fPart;
		}
		
		iTweenArgs.Add("time", animDuration);
		iTweenArgs.Add("easetype", this.getEasing());
		iTweenArgs.Add("islocal", true);
		iTweenArgs.Add("oncompletetarget", base.gameObject);
		iTweenArgs.Add("oncomplete", "onComplete");
		// The amount is in whole turns about Z; iTween scales it by 360.
		iTweenArgs.Add("amount", new Vector3(0, 0, value));
		iTween.RotateBy(wheel, iTweenArgs);

		if (spinSound != null)
		{
			this.playSound();
		}
	}
	
	public void onComplete()
	{
		if(completeHandler != null)
		{
			completeHandler();
		}
	}
	
	protected virtual void playSound()
	{
		AudioManagerBehaviour.Instance.PlayClip(this.spinSound);
	}
	
	public float duration
	{
		get
		{
			return this._duration;
		}
		set
		{
			this._duration = value;
		}
	}
	
	protected virtual int numberOfTurns
	{
		get
		{
			return 4;
		}
	}
	
	/// <summary>
	/// Segment 18 of 20 gives -(20 - 18) / 20 = -0.1, then minus 4 turns gives -4.1. Segment 0
	/// gives -1 - 4 = -5, a full extra turn. With no segments it returns 0.
	/// </summary>
	private	float calcRotationAngle(int segment)
	{
		float value = 0f;

		if (numberOfSegments > 0)
		{
			value = -(float)(this.numberOfSegments - (segment % this.numberOfSegments)) / (float)this.numberOfSegments;
			value = value - (float)this.numberOfTurns;
		}
		return value;
	}
}
