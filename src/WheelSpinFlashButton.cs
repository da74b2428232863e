using UnityEngine;

public class WheelSpinFlashButton : MonoBehaviour {

	public Material BlinkStateMaterial;
	public Material OriginalMaterial;
	public UIButton TheButton;
	public float flashTime = 1.0f;

	private float LastTime; //The last time that the buttons were swapped
	private bool BlinkEnabled = false;
	private UIButton SpinButton;
	private Material SpinGreyMaterial;
	private Material SpinOriginalMaterial;

	public AudioClip blinkSound;

	
	/// <summary>
	/// Phase of the next swap: true switches to the blink materials, false back to the originals.
	/// </summary>
	private bool Blinking = true;

	// Called when the script instance is being enabled.
	public void OnEnable()
	{

	}

	// Called when the script is disabled.
	public void OnDisable()
	{

	}

	/// <summary>
	/// Resets both buttons to their original look and restarts the timer. The first swap, flashTime
	/// later, shows the blink materials.
	/// </summary>
	public void StartBlinking(UIButton SpinActionButton, Material GreyButtonMaterial, Material OriginalSpinButtonMaterial)
	{
		SpinButton = SpinActionButton;
		SpinGreyMaterial = GreyButtonMaterial;
		SpinOriginalMaterial = OriginalSpinButtonMaterial;

		SpinButton.SetMaterial (SpinOriginalMaterial);
		TheButton.SetMaterial (OriginalMaterial);
		LastTime = Time.time;
		Blinking = true;
		BlinkEnabled = true;
	}

	public void StopBlinking()
	{
		// The buttons keep whatever materials the last swap set; the originals are not restored
		// here.
		Blinking = false;
		BlinkEnabled = false;
	}

	// Update is called once per frame
	private void Update () 
	{
		//See if it is time to blink
		if (!BlinkEnabled)
		{
			return;
		}
		float elapsedTime = Time.time - LastTime;
		// With the default flashTime of 1.0, each look lasts about a second, so a full cycle takes
		// two.
		if (elapsedTime >= flashTime)
		{
			swapImages ();
			LastTime = Time.time;
		}
	}

	//change the material of the buttons to show the image blinking
	private void swapImages()
	{
		// The sound plays on every swap, both to and from the blink look.
		AudioManagerBehaviour.Instance.PlayClip(blinkSound);
		if (Blinking)
		{
			TheButton.SetMaterial(BlinkStateMaterial);
			SpinButton.SetMaterial(SpinGreyMaterial);
		}
		else 
		{
			TheButton.SetMaterial(OriginalMaterial);
			SpinButton.SetMaterial(SpinOriginalMaterial);
		}
		Blinking = !Blinking;
	}
}
