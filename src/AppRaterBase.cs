/*
 * Holds inspector-set thresholds and prompt text for an app-rating prompt.
 */
using UnityEngine;

public class AppRaterBase : MonoBehaviour
{
	public int LaunchCount = 5;
	public int HoursBetweenPrompts = 8;
	public string Title = "Rate VP Pocket";
	public string Message = "Would you like to rate VP Pocket?";
}
