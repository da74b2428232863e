/*
 * Handles the iOS build's two launch actions: opening an external page when the network is
 * reachable, and loading the scene for a chosen game. PlayGame announces the game, records it as
 * the last one played, then maps its type to one scene name and loads it. The inherited bLoading
 * flag guards against overlapping loads.
 */
using UnityEngine;

public class iPhoneNewMotherApp : NewMotherApp
{	
	protected override void VPButtonClicked()
	{
		// With no connection the tap does nothing, not even the click sound.
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			AudioManagerBehaviour.PlayButtonClick();
			// The link carries the build's DevType as its source value.
			Application.OpenURL("http://www.cardgames.example/app/link?src=" + DevType + "&dest=main");
		}
	}

	protected override void PlayGame(InAppPurchasingBehaviour.GamePurchaseType GameType)
	{
		// Broadcast that a new game was started.
		Messenger<InAppPurchasingBehaviour.GamePurchaseType>.Broadcast(MessengerMessageType.NewGameStarted,GameType);

		// The broadcast above goes out even when a load is already under way; only the save and
		// the scene load are skipped.
		if (!bLoading)
		{
			// This is saved before the switch, so a type with no case below is still recorded as
			// last played even though no scene loads.
			PlayerPrefs.SetString("LastGameNamePlayed", GameType.ToString());
			
			// Each case sets bLoading and loads one fixed scene; for example, iPhoneQuickQuads
			// maps to QQ_Root.
			switch (GameType)
			{
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSpin:
					bLoading = true;
					Application.LoadLevel("PocketSpin_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneUltimateX:
					bLoading = true;
					Application.LoadLevel("PocketUltimateX_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneDealDraw:
					bLoading = true;
					Application.LoadLevel("Pocket_DealDraw_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSuperTriplePlay:
					bLoading = true;
					Application.LoadLevel("PocketSuperTriplePlay_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneTripleSpin:
					bLoading = true;
					Application.LoadLevel("TripleSpin_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSpinFever:
					bLoading = true;
					Application.LoadLevel("SpinFever_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneWheelPoker:
					bLoading = true;
					Application.LoadLevel("WheelPoker_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneQuickQuads:
					bLoading = true;
					Application.LoadLevel("QQ_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneUltimate4K:
					bLoading = true;
					Application.LoadLevel("Ultimate4kMH_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSTP3510:
					bLoading = true;
					Application.LoadLevel("PocketSTP3510_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneDoubleSTP:
					bLoading = true;
					Application.LoadLevel("PocketDSTP_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneBuildAWheel:
					bLoading = true;
					Application.LoadLevel("BuildAWheel_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneVP3510:
					bLoading = true;
					Application.LoadLevel("Pocket3510_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneExtraDrawFrenzy:
					bLoading = true;
					Application.LoadLevel("EDF_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneBlackJack:
					bLoading = true;
					Application.LoadLevel("Blackjack_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneKeno:
					bLoading = true;
					Application.LoadLevel("Keno_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSingleHand:
					bLoading = true;
					Application.LoadLevel("Pocket_SH_Root");
				break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneExtraAction:
					bLoading = true;
					Application.LoadLevel("EA_Root");
				break;
			}
			
			// Cleared as soon as the load call returns, whether or not any case matched.
			bLoading = false;
		}
	}
}
