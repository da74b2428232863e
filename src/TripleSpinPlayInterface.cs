/*
 * Covers or uncovers the game two and game three areas with blackout sprites when a game count is
 * selected, listening only between Enable and Disable.
 */
using UnityEngine;

public class TripleSpinPlayInterface : SpinPlayScreenInterface 
{
	public PackedSprite GameTwoBlackout;
	public PackedSprite GameThreeBlackout;
	
	protected override void Enable()
	{
		base.Enable();
		PublicMessenger<int>.AddListener(PublicMessengerMessageType.SpinSelectGame, OnSelectGame);
	}
	
	protected override void Disable()
	{
		PublicMessenger<int>.RemoveListener(PublicMessengerMessageType.SpinSelectGame, OnSelectGame);
		base.Disable();
	}
	
	/// <summary>
	/// Hide(false) shows a blackout. Game 1 covers both areas, game 2 uncovers game two and leaves
	/// game three unchanged, and game 3 uncovers both; any other value changes nothing.
	/// </summary>
	void OnSelectGame(int game)
	{
		if(game == 1)
		{	
			GameTwoBlackout.Hide(false);
			GameThreeBlackout.Hide(false);
		}
		else if(game == 2)
		{
			GameTwoBlackout.Hide(true);
		}
		else if(game == 3)
		{
			GameTwoBlackout.Hide(true);
			GameThreeBlackout.Hide(true);
		}
	}
}
