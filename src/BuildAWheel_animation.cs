/// <summary>
/// Swaps the renderer's main texture through the frames array, advancing one frame each time
/// loopTime divided by the frame count elapses. Non-looping playback holds on the last frame.
/// playAnimation rewinds and runs, resetAnimation rewinds and pauses, and endAnimation jumps to the
/// last frame.
/// </summary>
public class BuildAWheel_animation : UnityEngine.MonoBehaviour
{
	public UnityEngine.Texture2D[] frames;
	public float loopTime;
	public bool isLooping;
	private float lastFrameTime;
	private int currFrame;
	public bool enabled = true;

	private void Start()
	{
		lastFrameTime = UnityEngine.Time.time;
		currFrame = 0;
		base.renderer.material.mainTexture = frames[currFrame];
	}

	private void Update()
	{
		if (!enabled)
		{
			return;
		}
		if (!isLooping && currFrame == frames.Length - 1)
		{
			return;
		}
		// For example, a loopTime of 2 with 8 frames advances every 0.25 seconds, and the modulo
		// wraps back to frame 0.
		if (UnityEngine.Time.time - lastFrameTime >= loopTime / (float)frames.Length)
		{
			currFrame = (currFrame + 1) % frames.Length;
			lastFrameTime = UnityEngine.Time.time;
			base.renderer.material.mainTexture = frames[currFrame];
		}
	}

	public void playAnimation()
	{
		resetAnimation();
		enabled = true;
	}

	public void resetAnimation()
	{
		lastFrameTime = UnityEngine.Time.time;
		currFrame = 0;
		base.renderer.material.mainTexture = frames[currFrame];
		enabled = false;
	}

	public void endAnimation()
	{
		enabled = true;
		currFrame = frames.Length - 1;
		base.renderer.material.mainTexture = frames[currFrame];
	}
}
