using UnityEngine;

/// <summary>
/// While its renderer is enabled, switches between two materials every flashTime seconds. The beep
/// plays when it returns to the original material.
/// </summary>
public class BuildAWheel_spinButtonFlash : MonoBehaviour
{
	public Material BlinkStateMaterial;		// Needs a second texture to swap between
	public Material OriginalMaterial;		// Needs a second texture to swap between
	public float flashTime = 1.0f;
	public PackedSprite sprite; 			// Needed to get Renderer 
	public AudioClip beepSound;
	private float LastTime;
	private bool Blinking;
	
	void Update()
	{
		if( !renderer.enabled )
			return;
		
		float timeSinceLastFlash = Time.time - LastTime;
		
		if( timeSinceLastFlash >= flashTime )
		{
			swapImages();
			LastTime = Time.time;
		}			
	}
	
	void swapImages()
	{
		if( Blinking )
		{
			sprite.SetMaterial( BlinkStateMaterial );
		}
		else
		{
			sprite.SetMaterial( OriginalMaterial );
			
			AudioManagerBehaviour.Instance.PlayClip( beepSound );
		}
		
		Blinking = !Blinking;
	}
	
}
