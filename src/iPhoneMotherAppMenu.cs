/*
 * Phone variant of the game menu. It keeps the base class's navigation and swipe handling, but
 * maps the iPhone-prefixed purchase types to their scenes, opens a different link for the VP
 * button and scrolls ButtonList to the selected game on every panel change. Several cases load the
 * same scenes as the base mapping, while the 3510 types use their own phone scenes. Scene loading,
 * the saved "LastGamePlayed" index and the NewGameStarted broadcast follow the same order as the
 * base PlayGame.
 */
using System.Collections;
using UnityEngine;

public class iPhoneMotherAppMenu : MotherAppMenu
{
	/// <summary>
	/// Scrollable list holding the game buttons; SetPanelActive scrolls it to keep the chosen entry
	/// in view.
	/// </summary>
	public UIScrollList ButtonList;

	/// <summary>
	/// Replaces the base mapping entirely, so only iPhone-prefixed types load a scene here; any
	/// other type falls through without loading or saving.
	/// </summary>
	protected override void PlayGame(InAppPurchasingBehaviour.GamePurchaseType GameType)
	{
        Messenger<InAppPurchasingBehaviour.GamePurchaseType>.Broadcast(MessengerMessageType.NewGameStarted, GameType);

		if (!(bLoading))
		{

			switch (GameType)
			{
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSpin:
					// The saved value is the panel position from GetGameIndex, which Start passes
					// back to SetPanelActive on the next launch.
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("iPhoneSpin_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.iPhoneUltimateX):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("UltimateX_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.iPhoneDealDraw):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("DealDraw_Root");
					break;
                case (InAppPurchasingBehaviour.GamePurchaseType.iPhoneSuperTriplePlay):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("SuperTriplePlay_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.iPhoneTripleSpin):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("TripleSpin_Root");
					break;
				case (InAppPurchasingBehaviour.GamePurchaseType.iPhoneSpinFever):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("SpinFever_Root");
					break;
                case (InAppPurchasingBehaviour.GamePurchaseType.iPhoneWheelPoker):
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("WheelPoker_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneQuickQuads:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("QQ_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneUltimate4K:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Ultimate4kMH_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSTP3510:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("iPhoneSTP3510_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneDoubleSTP:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("DSTP_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneBuildAWheel:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("BuildAWheel_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneVP3510:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("iPhone3510_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneExtraDrawFrenzy:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("EDF_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneBlackJack:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Blackjack_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneKeno:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("Keno_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneSingleHand:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("SH_Root");
					break;
				case InAppPurchasingBehaviour.GamePurchaseType.iPhoneExtraAction:
					PlayerPrefs.SetInt("LastGamePlayed", GetGameIndex(GameType));
					bLoading = true;
					Application.LoadLevel("EA_Root");
					break;
			}

			// Reset in the same call after the switch, as in the base class.
			bLoading = false;
		}
	}

	protected override void PoweredByVP()
	{
		// Same gate as the base class: the link opens only after EnableVP's one-frame delay and
		// while any network is reachable.
		if(EnabledVPButton && Application.internetReachability != NetworkReachability.NotReachable) 
			Application.OpenURL("http://www.vendor.example/app/link?src=androidp&dest=main");
	}

	protected override IEnumerator SetPanelActive(int iPanelIndex, bool WaitFirst)
	{
		yield return 1;
			// The scroll is requested before the range check, so it is also issued for an index
			// that the check below rejects, such as -1 from a swipe on the first panel.
			ButtonList.ScrollToItem(iPanelIndex, 1.0f);
		// From here the body matches the base coroutine: update the label, ActivePanel and game
		// buttons, swap panels, apply the lock state, then set the arrows.
		if (iPanelIndex >= 0 && iPanelIndex <= GameDescriptionPanels.Length - 1)
		{
			TabNumberLabel.Text = (iPanelIndex + 1) + " of " + GameDescriptionPanels.Length;
			ActivePanel = iPanelIndex;
			SetupButtons(iPanelIndex);

			if (CurrentPanel != null)
				CurrentPanel.Panel.Dismiss();

			CurrentPanel = GameDescriptionPanels[iPanelIndex];
			CurrentPanel.Panel.BringIn();


			// The lock look is re-read from the purchasing service every time a panel is shown.
			if (!InAppPurchasingBehaviour.GetInstance().IsGameUnlocked(CurrentPanel.GameType))
            {
				CurrentPanel.SetLocked();
			}
			else
			{
				CurrentPanel.SetUnlocked();
			}

			// Arrow rule: the first panel disables the left arrow and the last panel disables the
			// right one.
			if (iPanelIndex == 0)
			{
				LeftButton.controlIsEnabled = false;
				RightButton.controlIsEnabled = true;
			}
			else
			{
				LeftButton.controlIsEnabled = true;
				
				if (iPanelIndex == GameDescriptionPanels.Length - 1)
				{
					RightButton.controlIsEnabled = false;
				}
				else
				{
					RightButton.controlIsEnabled = true;
				}
			}
		}
	}
}
