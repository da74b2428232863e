/*
 * Blinks a background, title and multiply label together. Each time Time.time passes nextBlink,
 * Update flips them between hidden and shown and schedules the next flip. They stay shown for
 * blinkLengthOn seconds and hidden for blinkLengthOff seconds, so with the defaults of 1 and 2 a
 * full cycle lasts 3 seconds.
 */
using UnityEngine;

public class iPhoneSTP3510MultiplyBlink : MonoBehaviour 
{
	public	PackedSprite			background;
	public	SpriteText				title;
	public	SpriteText				multiplyLabel;
	
	private	float					nextBlink;
	public	float					blinkLengthOn = 1;
	public	float					blinkLengthOff = 2;
	
	private	bool					on = true;
	
	private void Start()
	{
		nextBlink = Time.time;
	}
	
	private void Update()
	{
		if(Time.time > nextBlink)
		{
			if(on)
			{
				background.Hide(true);
				title.Hide(true);
				multiplyLabel.Hide(true);
				on = false;
				nextBlink = Time.time + blinkLengthOff;
			}
			else
			{
				background.Hide(false);
				title.Hide(false);
				multiplyLabel.Hide(false);
				on = true;
				nextBlink= Time.time + blinkLengthOn;
			}
		}
	}
}
