using UnityEngine;

public class SpinCardInfo : MonoBehaviour 
{
	/// <summary>
	/// This is not serialized, so it only holds values set at runtime.
	/// </summary>
	[System.NonSerialized]	public Card	replacementCard;
	[System.NonSerialized]	public int	cardRow;	// the row it's in before it goes offscreen
}
