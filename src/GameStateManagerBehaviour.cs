/*
 * Central game controller that holds static session data (credits, bets, pay tables, hand counts,
 * speed and audio) and runs the state machine. Every transition goes through SetState(GameState):
 * it finishes the current state, parks the requested one in PendingState and runs a
 * CustomGameState in its place. FinishCustomState later promotes the pending state and announces
 * it. Credits are saved in PlayerPrefs under UniqueCreditsVariableName, and each change is
 * broadcast as SetCash. Static helpers that read inspector fields need Awake to have set Instance.
 */
using UnityEngine;

public class GameStateManagerBehaviour : MonoBehaviour {
	/// <summary>
	/// Set in Awake; static methods reach inspector fields through it, so they use the most
	/// recently awakened manager.
	/// </summary>
	static GameStateManagerBehaviour	Instance;	
	
	public string UniqueCreditsVariableName = "VP3510_Credits";
	/// <summary>
	/// Seconds per card for speeds 0, 1 and 2; a zero entry makes that speed turbo in
	/// SetGameSpeed(int).
	/// </summary>
	public float[] TimePerCardSettings = new float[] {0.3f, 0.1f, 0.05f}; 
	
	static GameState			CurrentState;
	static GameState			PendingState;

	public bool					bWinOnDeal;
	static int					AudioVolume;
	
	static int					MaximumHandsAvailable;
	static int					HandsBet;

	static int					TotalBet;
	
	static int 					Cash;
	
	static PayTableBehaviour CurrentPayTable;
	static PayTableBehaviour CurrentDealPayTable;
	
	static float GameSpeedInSeconds = 0.5f;
	static int	GameSpeed = 1;
	
	/// <summary>
	/// Becomes true once the first Start has loaded the credits, so a later Start on the same
	/// object only rebroadcasts Cash.
	/// </summary>
	bool						bSetup;
	/// <summary>
	/// When true, GetTimePerCard returns GameSpeedInSeconds instead of a TimePerCardSettings entry.
	/// </summary>
	protected static bool 					bUseTurboTime;
	/// <summary>
	/// The last type requested through SetState(GameStateType); a repeated request for the same
	/// type is ignored.
	/// </summary>
	static GameStateBehaviour.GameStateType	PriorState;

	static int	 				GameSpecificWinnings;
	
	static bool 				bTurboEnabled;
	
	public void OnEnable () {
		Messenger<int>.AddListener(MessengerMessageType.NewTotalBet, SetTotalBet);
	}
	
	public void OnDisable () {
		Messenger<int>.RemoveListener(MessengerMessageType.NewTotalBet, SetTotalBet);
	}
	
	public string GetUniqueCreditsVariableName() {
		return Instance.UniqueCreditsVariableName;
	}
	
	public static void SetGameSpecificWinnings(int iMoney) {
		GameSpecificWinnings = iMoney;
	}
	
	public static int GetGameSpecificWinnings() {
		return GameSpecificWinnings;
	}
		
	
	/// <summary>
	/// Dealing and Drawing states decide for themselves; every other state, including the custom
	/// hand-off state, allows win sounds.
	/// </summary>
	public static bool CanWePlayWinSounds() {
		if (CurrentState is DealingGameState)
			return (((DealingGameState)CurrentState).CanWePlayWinSounds());
		if (CurrentState is DrawingGameState) 
			return (((DrawingGameState)CurrentState).CanWePlayWinSounds());
		return true;
	}
	
	public static bool GetWinOnDeal () {
		return Instance.bWinOnDeal;
	}
	
	public void Awake () {
		Instance = this;		
		CurrentState = null;
	}
	
	public virtual void Start () {
		if (bSetup) {
			Messenger<int>.Broadcast(MessengerMessageType.SetCash, Cash);			
		}
		else {
			// Saved credits are restored when present; otherwise a new player starts with 10000.
			if (PlayerPrefs.HasKey (UniqueCreditsVariableName)) {
				Cash = PlayerPrefs.GetInt(UniqueCreditsVariableName);
				Debug.Log ("Credits name: "+UniqueCreditsVariableName+" Cash Loaded! :: " + Cash);
				Messenger<float>.Broadcast (MessengerMessageType.TestBetButtons, 0.0f);
			}
			else {
				Cash = 10000;
			}				
			// A balance of zero or below reports CreditsAreZero as true.
			if (Cash > 0) {
				Messenger<bool>.Broadcast (MessengerMessageType.CreditsAreZero, false);
			}
			else {
				Messenger<bool>.Broadcast (MessengerMessageType.CreditsAreZero, true);				
			}
			Messenger<int>.Broadcast(MessengerMessageType.SetCash, Cash);
			bSetup = true;
		}
		Messenger<float>.Broadcast (MessengerMessageType.ForceAnyBetButtonPressed, 0.0f);
		// Calls the GameState overload directly, so PriorState is not updated here.
		SetState (new WaitingForDealGameState());	
	}
	
	public static void SetTotalBet (int iTotal) {
		TotalBet = iTotal;
	}
	
	public static void SkipNextDrawnCard () {
		// CurrentState must not be null here; while a transition is pending it holds the custom
		// hand-off state, so the skip is forwarded only once Drawing has begun.
		if (CurrentState.GetState() == GameStateBehaviour.GameStateType.Drawing) {
			DrawingGameState S = (DrawingGameState)CurrentState;
			S.SkipNextDrawnCard();
		}
	}
	
	public static void AddCash (int iCashAdd) {
		Debug.Log("GameStateManager->AddCash:" + iCashAdd);
		Cash += iCashAdd;	
		// Caps the balance before saving and broadcasting it; for example, 9999990 plus 50 is
		// stored as 9999999.
		if (Cash > 9999999) Cash = 9999999;
		PlayerPrefs.SetInt(Instance.GetUniqueCreditsVariableName(), Cash);
		Messenger<int>.Broadcast (MessengerMessageType.SetCash, Cash);		
	}
	
	public static void SetCash (int iCash) {
		Debug.Log("GameStateManager->SetCash:" + iCash);
		Cash = iCash;
		if (Cash > 9999999) Cash = 9999999;
		PlayerPrefs.SetInt(Instance.GetUniqueCreditsVariableName(), Cash);	
		Messenger<int>.Broadcast (MessengerMessageType.SetCash, Cash);
	}
	
	public static void ClearCash () {
		Cash = 0;
		PlayerPrefs.SetInt(Instance.GetUniqueCreditsVariableName(), Cash);	
		Messenger<int>.Broadcast (MessengerMessageType.SetCash, Cash);		
	}
	
	public static int CollectDealWinnings (EvalManagerBehaviour.HandResultType Result, int Bet) {
		return CollectDealWinnings(Result, Bet, false);
	}

	public static int CollectDealWinnings (EvalManagerBehaviour.HandResultType Result, int Bet, bool bPretend) {
		// Returns 0 when no deal pay table is set; unlike CollectWinnings, this method never adds
		// anything to Cash.
		if (CurrentDealPayTable == null)
			return 0;
		int W = CurrentDealPayTable.CalculateWinnings(Result, Bet);
		return W;
	}

	
	
	public static int CollectWinnings (EvalManagerBehaviour.HandResultType Result, int Bet, int iHandIndex) {
		return CollectWinnings(Result, Bet, iHandIndex, false);
	}

	
	public static int CollectWinnings (EvalManagerBehaviour.HandResultType Result, int Bet, int iHandIndex, bool bPretend) {
		int W = 0;		
		
		// The bonus pay table pays only when this hand has an active bonus bet and the current
		// table offers a bonus table; otherwise the normal table pays.
		if (BettingSystem.GetInstance().IsBonusBetActive(iHandIndex))
		{
			if(CurrentPayTable.bUseBonusPaytable)
			{
				W = CurrentPayTable.BonusPaytable.CalculateWinnings(Result, Bet);
			}
			else
			{
				W = CurrentPayTable.CalculateWinnings(Result, Bet);
			}
		}
		else
		{
			W = CurrentPayTable.CalculateWinnings(Result, Bet);
		}
		Debug.Log ("CollectWinnings:"+Result + " Winnings " + W + "Pretend " + bPretend);
		// With bPretend the payout is only computed and returned, and Cash is left unchanged.
		if (!bPretend)
			AddCash(W);
		return W;
	}
	
	public static int GetCash () {
		return Cash;
	}
	
	public static int GetTotalBet () {
		return TotalBet;
	}
	
	public static void CollectBet (int iBet) {
		// No cap is applied here; the new balance is saved under the same key as AddCash.
		Cash -= iBet;
		PlayerPrefs.SetInt (Instance.GetUniqueCreditsVariableName(), Cash);	
		Messenger<int>.Broadcast (MessengerMessageType.SetCash, Cash);
	}
	
	public static void SetDealPayTable (PayTableBehaviour PT) {
		CurrentDealPayTable = PT;
		Messenger<PayTableBehaviour>.Broadcast(MessengerMessageType.ViewDealPayTable, PT);
	}

	public static PayTableBehaviour GetDealPayTable () {
		return CurrentDealPayTable;
	}
	
	public static void SetPayTable (PayTableBehaviour PT) {
		Debug.LogWarning ("SetPayTable:" + PT.name);
		CurrentPayTable = PT;
		Messenger<PayTableBehaviour>.Broadcast(MessengerMessageType.ViewPayTable, PT);
	}
	
	public static PayTableBehaviour GetPayTable () {
		return CurrentPayTable;
	}
	
	public static void SetNumberOfHandsAvailable (int iHands) {
		MaximumHandsAvailable = iHands;
	}
	
	public static int GetHandsAvailable () {
		return MaximumHandsAvailable;
	}
	
	public static void SetHandsBet (int iHandsBet) {
		HandsBet = iHandsBet;
	}
	
	public static void Pause () {
		Messenger<float>.Broadcast (MessengerMessageType.PauseMainScreen, 0.0f);		
	}
	
	public static void Unpause () {
		Messenger<float>.Broadcast (MessengerMessageType.UnpauseMainScreen, 0.0f);
	}
	
	public static int GetHandsToDealTo () {
		// With bDealToAllHands off, exactly one hand is dealt whatever the bets are.
		if (DealingSystem.GetInstance().bDealToAllHands) {
			int HandsToDealTo = BettingSystem.GetInstance().GetHandsToDealTo();
			return HandsToDealTo;
		}
		return 1;
	}
	
	public virtual int GetHandsToDrawTo () {
        int HandsToDealTo = BettingSystem.GetInstance().GetHandsToDrawTo();
        return HandsToDealTo;
	}
	
	public static int GetHandsBet () {
		return HandsBet;
	}
	
	public static void SetGameSpeed (int GS, float NonTurboTime) {
		
		// Both branches set bUseTurboTime, so GetTimePerCard returns GameSpeedInSeconds:
		// NonTurboTime when GS is 0, and 0 for any other GS.
		bUseTurboTime = true;
		
		if (GS == 0)
		{
			Debug.Log("Don't Use Turbo Time");
			bTurboEnabled = false;
			GameSpeedInSeconds = NonTurboTime;
		}
		else
		{
			Debug.Log("Use Turbo Time");
			bTurboEnabled = true;
			GameSpeedInSeconds = 0;
		}
		
	}
	
	public static void SetGameSpeed (int GS) {
		bUseTurboTime = false;
		bTurboEnabled = false;
		
		// Reduces GS by 3 until it is at most 2 (for example, 4 becomes 1 and 3 becomes 0), which
		// matches the three TimePerCardSettings entries.
		for (; GS > 2; GS-=3);
		GameSpeed = GS;
		// A zero time for the chosen speed switches to turbo with 0 seconds per card.
		if (Instance.TimePerCardSettings[GameSpeed] == 0.0f) {
			Debug.Log ("Use Turbo Time");
			GameSpeedInSeconds = 0.0f;
			bUseTurboTime = true;
			bTurboEnabled = true;
		}
	}
	
	public static int GetGameSpeed () {
		return GameSpeed;
	}
	
	public static bool IsTurboSpeed () {
		return bTurboEnabled;
	}
	
	public static float GetGameSpeedInSeconds () {
		return GameSpeedInSeconds;
	}

	public static float GetTimePerCard () {
		// When the first hand has all its cards held, no card is drawn, so no time is needed.
		if (DealingSystem.GetInstance().Hands[0].AreAllCardsHeld ())
			return 0.0f;
		if (bUseTurboTime)
			return GameSpeedInSeconds;
		// With the default settings, speed 1 gives 0.1 seconds per card.
		switch (GameSpeed) {
		case 0:
			return Instance.TimePerCardSettings[0];
		case 1:
			return Instance.TimePerCardSettings[1];
		case 2:
			return Instance.TimePerCardSettings[2];
		default:
			return Instance.TimePerCardSettings[0];
		}
	}
	
	public static float GetDealTimePerHand () {
		// Five cards per hand; for example, 0.1 seconds per card gives 0.5 seconds.
		return 5 * GetTimePerCard();
	}
	
	public static void SetAudioVolume (int AV) {
		AudioVolume = AV;
		AudioManagerBehaviour.SetVolume (AV);
	}
	
	public static int GetAudioVolume () {
		return AudioVolume;
	}
	
	public static GameStateBehaviour.GameStateType GetState () {
		if (CurrentState != null)
			return CurrentState.GetState ();
		return GameStateBehaviour.GameStateType.None;
	}
	
	public static void SetState (GameStateBehaviour.GameStateType S) {
		// A request equal to the last one is dropped; Custom has no case below and only updates
		// PriorState.
		if (S == PriorState)
			return;
		switch (S) {
		case GameStateBehaviour.GameStateType.None:
			// None clears the state without calling Finish on the old one.
			CurrentState = null;
			break;
		case GameStateBehaviour.GameStateType.WaitingForDeal:
			SetState (new WaitingForDealGameState());	
			break;
		case GameStateBehaviour.GameStateType.Dealing:
			SetState (new DealingGameState());	
			break;
		case GameStateBehaviour.GameStateType.WaitingForDraw:
			SetState (new WaitingForDrawGameState());	
			break;
		case GameStateBehaviour.GameStateType.Drawing:
			SetState (new DrawingGameState());	
			break;
		case GameStateBehaviour.GameStateType.CollectWinnings:
			SetState (new CollectWinningsGameState());
			break;
		case GameStateBehaviour.GameStateType.Pause:
			SetState (new PauseGameState());
			break;
		}
		PriorState = S;
	}
	
	public static void FinishCustomState () {
		// Does nothing when no transition is pending; otherwise subscribers receive
		// GameStateBegins before the new state's Begin runs.
		if (PendingState != null) {
			CurrentState = PendingState;
			PublicMessenger<GameState>.Broadcast(PublicMessengerMessageType.GameStateBegins, CurrentState);
			CurrentState.Begin();
			PendingState = null;
		}
	}
	
	public static GameStateBehaviour.GameStateType GetPendingStateType () {
		// Valid only while a transition is pending, because PendingState is null at other times.
		return PendingState.GetState();
	}
	
	static void SetState (GameState NewState) {
		Debug.Log ("Set State:"+NewState);
		// The old state finishes before the hand-off state begins, so its listeners are removed
		// first.
		if (CurrentState != null)
			CurrentState.Finish ();
		PendingState = NewState;
		CurrentState = new CustomGameState();
		CurrentState.Begin ();
	}
	
	void Update () {
		// Forwards each frame to the current state, which during a transition is the custom
		// hand-off state.
		CurrentState.Update ();
	}
	
	public static GameStateManagerBehaviour GetInstance () {
		return Instance;
	}
	
}
