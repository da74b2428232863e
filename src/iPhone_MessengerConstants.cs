/// <summary>
/// Defines four enums: two lists of message identifiers and two listener-requirement modes with
/// matching members. No member sets its value, so each takes its position counting from 0, and
/// adding or reordering a member renumbers every member after it. The two message lists are
/// separate types, so a name that appears in both does not carry the same number in each.
/// </summary>
public enum MessengerMessageType
{
    /// <summary>
    /// Has value 0, so a MessengerMessageType field that is never assigned reads as
    /// ProductListReceived.
    /// </summary>
    ProductListReceived,
    FakeTapToReturnClick,
    FakeGoldBannerClick,
	//Core constants
	PPCameraZoomIn,
	PPCameraZoomOut,
	
	AltPPCameraZoomIn,
	AltPPCameraZoomOut,
	
	SetLoadingScreenScene, //"What will the next scene be?"
	LoadLoadingScreenScene, //"What will the loading screen after the next scene be?"
	SetDemoMode, //"Should the game launch in demo mode?"
	SceneLoadedTime,
	
	NewGameStarted,
    CloseCreditsAndPaytables,

	HideStuffInTopBar,
	ShowStuffInTopBar,

	PreviewPaytableButtons,
	NonPreviewPaytableButtons,
	
	JamRollup,
	RollUpFinished,
	
	EnableVPLogo,
	DisableVPLogo,
	
	ViewDealPayTable,
	ViewPayTable,
	AnnouncePayTable,
	UpdatePayTable,
	UpdatePayTableWithoutBonus,
	UpdatePayTableInHandGuides,
	RegisterHandInterface,
	AutomaticallyDeal,
    
	ZeroBet,
	BetOne,
	BetAllHands,
	/// <summary>
	/// Has value 32 here, while PublicMessengerMessageType.BetMax is 25, so casting from one enum
	/// to the other by number lands on a different member.
	/// </summary>
	BetMax,
	DealCard,
	DrawCard,
	AnnounceNextDrawnCard,
	CollectAllBets,
	EvaluateDealtHands,
	EvaluateThisHand,
	EvaluateThisHand_Deal,
	EvaluateSpecificPaycat,
	EnableDrawButton,
	EnableDealButton,
	ActivateAllBetButtons,
	UpdateBetPreviews,
	AnnounceHandsBet,
	ZeroDealWinnings,
	ZeroAllResults,
    HideAllHeldIndicators,
	HideAllHandIndicators,
	HideAllUnheldCards,
	
	SetCash,
	SetWinLabel,
	
	Deal,
	
	OpenAboutInterface,
	OpenPayTableHelpInterface,
	OpenSeePayTableInterface,
	OpenHelpInterface,
	
	ReplaceAllCardsInAllPacksAndShuffle,
	
	PauseMainScreen,
	UnpauseMainScreen,
	AltPauseMainScreen,
	
	ShowPaytableButtons,
	HidePaytableButtons,
	ResetAnyBetButtonPressed, //Reset any other bet buttons that are showing.
	ForceAnyBetButtonPressed,

	RollUpWinnings,
    ShowWinnings,
    HideWinnings,
	TotalWinnings,

	ReallyDraw,
    
	EnableStopLight,
	DisableStopLight,
	SetStopLightState,
	CheckStopLight,
	CheckStopLightScenario,
	VerifyStopLightScenario,
	DisplayStopLightScenario,
	HideStopLight,
	ShowStopLight,
	
	DealMiniCard,
	
	SetReturnToGame,
	
	DisplayStopLightHandsPlayed,
	DisplayStopLightHandsCorrect,
	DisplayStopLightCorrectPercentage,
	
	ResetStopLightAttempts,

	OpenPickScreen,
	PickScreenClosed,
	OpenInGameMenu,	
	CloseInGameMenu,
	EnablePickButton,
	DisablePickButton,
    EnableMoreGamesButtons,
    DisableMoreGamesButtons,
    DrawBegins,
    BeatableHandDealt,
    UnbeatableHandDealt,
    PreDealCard,
    ResetPickedCards,
    RequestStopLightStats,

	NewTotalBet,
	NewTotalDisplayBet,
	AnnounceGameType,
    HandsBet,
	
	TestBetButtons,
    SetDealButtonEnabled,
    SetDealButtonDisabled,
    SetJamButtonEnabled,
    SetJamButtonDisabled,

	CustomGameStateBegins,
	CustomGameStateEnds,
    
    GameMenuButtonClicked,
    GameMenuTabButtonClicked,

    CreditsAreZero,
    CreditsAreInsufficient,
    /// <summary>
    /// This is the last member, with value 115. New members added after it leave every existing
    /// value unchanged.
    /// </summary>
    LookForNonBonusStopLight
};

/// <summary>
/// Numbered on its own from 0, with HideMaxBet as the default value of this type.
/// </summary>
public enum PublicMessengerMessageType
{
    HideMaxBet,
    ShowMaxBet,
    DelayProspectiveEvaluation,
    DelayStandardEvaluation,
    ResumeProspectiveEvaluation,
    ResumeStandardEvaluation,
    AboutThisGame,
	iPhoneShiftUp,
    PreviewCanvasOn,
    InGameMenuOpened,
    InGameMenuClosed,
    HideAds,
    AdsShown,
    GameStateBegins,
    EvaluationsBegin,
	DealEvaluationsBegin,
    DealEvaluationReceived,
    FinalEvaluationReceived,
	AltDealEvaluationReceived,
	AltFinalEvaluationReceived,
	FinalCardDealt,
	FinalCardDrawn,
    PreviewModeEnabled,
    PreviewModeDisabled,
    AnyBetButtonPressed,
    /// <summary>
    /// Has value 25, so it is unrelated to MessengerMessageType.BetMax despite the shared name.
    /// </summary>
    BetMax,
    HandActivated,
    HandDeactivated,
    CardsGaffed,
    RequestGaffedCards,
    BroadcastGaffedCards,
	PeekDealBegins,
	PeekDealReceived,
	PeekDrawBegins,
	PeekDrawReceived,
    StopLightPreventsDraw,
    SelectWinIndicator,
    BonusBetChanges,
    VolumeChanged,
    ShowWinIndicators,
    HideWinIndicators,
    HideAllWinIndicators,
    AnnounceRollupDuration,
    PerHandBetSet,
    AllHandsBetSet,
    GamePurchased,
	GameRefunded,
    DisableFeaturesNotAvailableInPreviewMode,
    EnableFeaturesNotAvailableInPreviewMode,
    QQEvaluationComplete,
    SpinTurboSet,
    SpinStop,
    SpinLengthSet,
    SpinHandAnalyzeBegin,
    SpinHandAnalyze,
    SpinSelectGame,
    SpinResetPayBoxes,
    SpinShowHandMask,
    SpinShowHandHighlights,
    SpinNoWins,
    STPSetMultiplier,
    STPTriggerMultiplier,
    STPResetMultiplier,
    STPSetTotalMultiplier,
    STPPickMultiplier,
    STPStartDealDraw,
    DSTPTriggerMultiplier,
    DSTPRFPreCheck,
    DSTPRFOnDeal,
    HandWillBeEvaluated,
    DSTPPickMultiplier,
    RemoveBonusIndicator,
    RemoveBJBugs,
    SH_PlayDrawAudio,
    SH_FlagBlinking,
    SH_WinningRow,
    STP100PreEvaluateDeal,
    STP100PreDealHandResult,
    KenoScreenOpen,
    KenoScreenClose,
    KenoSelectBall,
    KenoMarkBall,
    KenoUnMarkBall,
    KenoNumberSpotsMarked,
    KenoSetBet,
    KenoClearMarks,
    KenoQuickPick,
    KenoErasePick,
    KenoClearBoard,
    KenoDrawBalls,
    KenoBallHit,
    KenoBallDrawn,
    KenoMultiplier,
    KenoGaffBall,
    KenoGaffReset,
    KenoSetPokerWinnings,
    KenoSetKenoWinnings,
    CompilationClosePayTab,
    DisableCreditPay,
    EnableCreditPay,
    PocketPokerCreditsOpen,
    PocketPokerCreditsClose,
    PocketPokerHelpOpen,
    PocketPokerHelpClose,
    PocketPokerPaytableOpen,
    PocketPokerPaytableClose,
    PocketPokerWhyBuyOpen,
    PocketPokerWhyBuyClose,
    PocketPokerAboutVPOpen,
    PocketPokerAboutVPClose,
    PocketPokerPlayerPointsOpen,
    PocketPokerPlayerPointsClose,
    PocketPokerUnlockOpen,
    PocketPokerUnlockClose,
    PocketPokerAboutGameOpen,
    PocketPokerAboutGameClose,
    PocketPokerLoginOpen,
    PocketPokerLoginClose,
    PocketPokerDeal,
    PocketPokerCheckLogin,
    PocketPokerHideAds,
    PocketPokerShowAds,
    PocketPokerShowHands,
    PocketPokerCloseOptions,
    PocketPokerCloseOptions_NoAds,
    PocketPokerExternalAboutVP,
    PocketPokerExternalAboutPlayerClub,
    PocketPokerLogOffWithStatsUpdate,
    PocketPokerNoInternet,
    PocketPokerNoStoplight,
    PocketPokerLoginFailed,
    PocketPokerReselectCredit,
    /// <summary>
    /// This is the last member, with value 132, so the enum has 133 members. New members belong
    /// after it if existing numbers must hold.
    /// </summary>
    PocketPokerLogOff
};

/// <summary>
/// Its members are DONT_REQUIRE_LISTENER at 0 and REQUIRE_LISTENER at 1, the same as in
/// PublicMessengerMode, yet neither type converts to the other without an explicit cast.
/// </summary>
public enum MessengerMode
{
    /// <summary>
    /// Has value 0, so a MessengerMode field left unset reads as DONT_REQUIRE_LISTENER.
    /// </summary>
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER
};

/// <summary>
/// A separate type from MessengerMode. An explicit cast between the two maps by number, which
/// matches names only while both keep their members in the same order.
/// </summary>
public enum PublicMessengerMode
{
    /// <summary>
    /// Has value 0, so an unset PublicMessengerMode field reads as DONT_REQUIRE_LISTENER.
    /// </summary>
    DONT_REQUIRE_LISTENER,
    REQUIRE_LISTENER
};
