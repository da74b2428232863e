/// <summary>
/// The hand count and game type that the in-game menu chose, kept across the scene load for the scene
/// that puts the game together (SceneManagerBehaviour).
/// </summary>
public class SceneSettingsBehaviour
{
	static int HandCount = 3;
	static PublicConstants.GameType GameType = PublicConstants.GameType.Jacks;

	public static int GetHandCount()
	{
		return HandCount;
	}

	public static void SetHandCount(int i)
	{
		HandCount = i;
	}

	public static PublicConstants.GameType GetGameType()
	{
		return GameType;
	}

	public static void SetGameType(PublicConstants.GameType GT)
	{
		GameType = GT;
	}
}
