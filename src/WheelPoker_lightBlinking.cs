using UnityEngine;

// Adds a blinking effect to the lights.
// The light switches on and off with a delay between switching.
// Call "enableBlinking()" to enable it.
// Call "disableBlinking()" to disable it.

public class WheelPoker_lightBlinking : MonoBehaviour
{
	public float blinkTime;

	private float StartTime;
	private bool blinkEnabled;

	// Use this for initialization
	void Start()
	{
	}
	// Update is called once per frame
	void Update()
	{
		if (!blinkEnabled)
		{
			// While disabled, the light is forced off every frame.
			renderer.enabled = false;
			return;
		}

		// Blinking of the light.
		float elapsedTime = Time.time - StartTime;
		// StartTime can be stale on re-enable, so the first toggle may come at once. A blinkTime
		// of 0.5 gives 0.5 s on and 0.5 s off.
		if (elapsedTime >= blinkTime)
		{
			StartTime = Time.time;
			renderer.enabled = !renderer.enabled;
		}
	}

	public void enableBlinking()
	{
		blinkEnabled = true;
	}
	public void disableBlinking()
	{
		blinkEnabled = false;
	}
}
