/*
 * Registers itself as the shared stats instance, creates the native game manager except in the
 * macOS editor, and keeps the game menu. Each new pay table gets PlayerPrefs keys built from the
 * game and pay-table types. Hands played and hands correct are loaded from those keys.
 */
using UnityEngine;

public class PocketPokerStoplightStats : StopLightStatsBehaviour
{
    GameMenuBehaviour gameMenu;
	protected override void Awake() 
	{
		StopLightStatsBehaviour.Instance = this;
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			Debug.Log( "STOPLIGHTSTATS: CreateGameManager" );
			StopLightStatsBehaviour.GM = StopLightBinding.CreateGameManager();
		}

        gameMenu = FindObjectOfType( typeof (GameMenuBehaviour)) as GameMenuBehaviour;

	}

    protected override void NewPayTableSet( PayTableBehaviour P )
    {
        base.NewPayTableSet(P);
        UniqueHandsPlayedVariableName = gameMenu.GameType + "_" + P.GetGameType() + "_HandsPlayed";
        UniqueHandsCorrectVariableName = gameMenu.GameType + "_" + P.GetGameType() + "_HandsCorrect";

        // GetInt returns 0 for a key never stored, so a new game and pay-table pair starts at
        // zero.
        StopLightStatsBehaviour.HandsPlayed = PlayerPrefs.GetInt(UniqueHandsPlayedVariableName);
        StopLightStatsBehaviour.HandsCorrect = PlayerPrefs.GetInt(UniqueHandsCorrectVariableName);
        StatsRequested(0);
    }
}
