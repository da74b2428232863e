/*
 * Pairs a toggle button with On and Off labels that are shown one at a time.
 */
using UnityEngine;

public class GameMenuTabButton : MonoBehaviour
{
	public UIStateToggleBtn		Button;
	public SpriteText	OnLabel;
	public SpriteText 	OffLabel;
}
