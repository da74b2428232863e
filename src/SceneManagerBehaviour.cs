/*
 * Builds the play set for the current game settings by cloning prefabs and wiring the clones to
 * each other. Awake records, from template objects wired in the Inspector, each object's path
 * below the top two levels of its hierarchy. Start or a level load then calls
 * ActivateCurrentScene. That method maps the configured hand count and game type to array indices,
 * destroys the previous clones, and has LoadNewSet instantiate new ones. The recorded paths are
 * looked up inside those clones with Transform.Find to reconnect references that would otherwise
 * still point at the templates.
 */
using UnityEngine;
using System.Collections;

public class SceneManagerBehaviour : MonoBehaviour 
{
	/// <summary>
	/// Picks which SplitBetBettingSystem field gets the hand-guide component that is found by path.
	/// </summary>
	public enum HandGuideArticle
	{
		NonSplitBackground_left,
		SplitBackground_left,
		NonSplitText_left,
		SplitTextLeft_left,
		SplitTextRight_left,
		NonSplitBackground_right,
		SplitBackground_right,
		NonSplitText_right,
		SplitTextLeft_right,
		SplitTextRight_right,
	}
	/// <summary>
	/// Assigned only in Awake; read by Start and IsRunning.
	/// </summary>
	static SceneManagerBehaviour Instance = null;

	bool bInitialized = false;
	/// <summary>
	/// Parallel to HandSets: entry i is the hand count served by HandSets[i].
	/// </summary>
	public int[] HandSizes;
	/// <summary>
	/// Parallel to the per-game-type arrays below (HandGuides, PayTableHelps, AboutScreens,
	/// StopLights, StopLightPanels, DealingSystemInterfaces), which are all indexed by the position
	/// of the game type here.
	/// </summary>
	public PublicConstants.GameType[] GameTypes;
	public GameObject[] HandSets;
	public GameObject[] HandGuides;
	public GameObject[] CreditsAndPaytables;
	/// <summary>
	/// Together with bCreditsAndPaytablesPerHand this decides how GetCAndP indexes
	/// CreditsAndPaytables.
	/// </summary>
	public bool bCreditsAndPaytablesPerFamily = true;
	public bool bCreditsAndPaytablesPerHand = false;
	public GameObject[] PayTableHelps;
	public GameObject[] AboutScreens;
	public GameObject[] StopLights;
	public GameObject[] StopLightPanels;
	public GameObject[] DealingSystemInterfaces;
	public GameObject EverythingElse;
	public DealingSystem TheDealingSystem;
	public BettingSystem TheBettingSystem;
	public BettingSystemInterfaceBehaviour TheBettingSystemInterface;
	public PlayScreenInterfaceBehaviour ThePlayScreen;

	GameObject CurrentDealingSystemInterface;
	GameObject CurrentHandSet;
	GameObject CurrentHandGuides;
	GameObject CurrentCreditsAndPaytables;
	GameObject CurrentPayTableHelp;
	GameObject CurrentAboutScreen;
	GameObject CurrentStopLight;
	GameObject CurrentStopLightPanel;
	GameObject CurrentEverythingElse;

	BettingSystem CurrentBettingSystem;
	BettingSystemInterfaceBehaviour CurrentBettingSystemInterface;
	DealingSystem CurrentDealingSystem;
	PlayScreenInterfaceBehaviour CurrentPlayScreen;

	/// <summary>
	/// Paths from GetObjectPath, filled in Awake and resolved later inside cloned hierarchies.
	/// </summary>
	string DealingSystemName;
	string BettingSystemName;
	string BettingSystemInterfaceName;
	string PlayScreenName;

	string HGName_NonSplitBackground_left;
	string HGName_SplitBackground_left;
	string HGName_NonSplitBackground_right;
	string HGName_SplitBackground_right;
	string HGName_NonSplitText_left;
	string HGName_NonSplitText_right;
	string HGName_SplitTextLeft_left;
	string HGName_SplitTextLeft_right;
	string HGName_SplitTextRight_left;
	string HGName_SplitTextRight_right;

	string CreditsResetButtonName;
	string Credits100ButtonName;
	string Credits1000ButtonName;
	string Credits5000ButtonName;
	string Credits10000ButtonName;
	string CloseButtonName;
	string OptionsButtonName;
	string CreditsButtonName;

	void Awake()
	{
		Instance = this;

		// Each path must still resolve with Transform.Find inside a fresh clone of EverythingElse,
		// because the Setup methods look it up there.
		DealingSystemName = GetObjectPath(TheDealingSystem.gameObject);
		BettingSystemName = GetObjectPath(TheBettingSystem.gameObject);
		BettingSystemInterfaceName = GetObjectPath(TheBettingSystemInterface.gameObject);
		PlayScreenName = GetObjectPath(ThePlayScreen.gameObject);

		// Only the first credits-and-paytables entry is read, so the button paths taken from it
		// are used for whichever entry GetCAndP later picks.
		NewCreditsAndPaytablesInterfaceBehaviour CPInterface = CreditsAndPaytables[0].GetComponent<NewCreditsAndPaytablesInterfaceBehaviour>();

		CreditsResetButtonName = GetObjectPath(CPInterface.CreditsResetButton.gameObject);
		Credits100ButtonName = GetObjectPath(CPInterface.Credits100Button.gameObject);
		Credits1000ButtonName = GetObjectPath(CPInterface.Credits1000Button.gameObject);
		Credits5000ButtonName = GetObjectPath(CPInterface.Credits5000Button.gameObject);
		Credits10000ButtonName = GetObjectPath(CPInterface.Credits10000Button.gameObject);
		CloseButtonName = GetObjectPath(CPInterface.CloseButton.gameObject);
		OptionsButtonName = GetObjectPath(CPInterface.OptionsButton.gameObject);
		CreditsButtonName = GetObjectPath(CPInterface.CreditsButton.gameObject);

		// The field reads below run unconditionally, so TheBettingSystem needs to be a
		// SplitBetBettingSystem by the time Awake runs.
		SplitBetBettingSystem SBBS = TheBettingSystem as SplitBetBettingSystem;

		HGName_NonSplitBackground_left	= GetObjectPath(SBBS.NonSplitBackground_left.gameObject);	
		HGName_SplitBackground_left		= GetObjectPath(SBBS.SplitBackground_left.gameObject);	    
		HGName_NonSplitBackground_right	= GetObjectPath(SBBS.NonSplitBackground_right.gameObject);  
		HGName_SplitBackground_right	= GetObjectPath(SBBS.SplitBackground_right.gameObject);	    
		HGName_NonSplitText_left		= GetObjectPath(SBBS.NonSplitText_left.gameObject);		    
		HGName_NonSplitText_right		= GetObjectPath(SBBS.NonSplitText_right.gameObject);
		HGName_SplitTextLeft_left		= GetObjectPath(SBBS.SplitTextLeft_left.gameObject);
		HGName_SplitTextLeft_right		= GetObjectPath(SBBS.SplitTextLeft_right.gameObject);	    
		HGName_SplitTextRight_left		= GetObjectPath(SBBS.SplitTextRight_left.gameObject);	    
		HGName_SplitTextRight_right		= GetObjectPath(SBBS.SplitTextRight_right.gameObject);	    
	}

	// Use this for initialization
	void Start () 
	{
		if(Instance != null)
		{
			Instance.ActivateCurrentScene();
		}
	}

	/// <summary>
	/// Returns G's name prefixed by its ancestors, leaving out the root and the root's direct
	/// child. Example: for Root/A/B/G the loop prepends only B, giving "B/G". For Root/A/G or A/G
	/// the result is just "G". G must have a parent, because t.parent.parent is read straight away.
	/// </summary>
	string GetObjectPath(GameObject G)
	{
		string ObjectPath = G.name;
		Transform t = G.transform;
		if(t.parent.parent != null)
		{
			while(t.parent.parent.parent != null)
			{
				ObjectPath = t.parent.gameObject.name + "/" + ObjectPath;
				t = t.parent;
			}
		}
		return ObjectPath;
	}

	void Initialize()
	{
		bInitialized = true;
	}

	/// <summary>
	/// Loads a level by name and rebuilds the set one frame later.
	/// </summary>
	void ActivateCurrentScene(string Level)
	{
		Application.LoadLevel(Level);
		StartCoroutine(NowActivateScene());
	}

	IEnumerator NowActivateScene()
	{
		// Yielding a plain value makes Unity resume the coroutine on the next frame, which gives
		// the level load time to take effect before the set is built.
		yield return 1;
		ActivateCurrentScene();
	}

	/// <summary>
	/// Index lookups that fail are logged and fall back to 0, so a misconfigured scene still builds
	/// the first hand set and game type.
	/// </summary>
	void ActivateCurrentScene()
	{
		Initialize();

		int HandIndex = GetHandIndex();
		int GameTypeIndex = GetGameTypeIndex();

		if(HandIndex < 0)
		{
			Debug.Log("Major problem with scene configuration - cannot find correct hand index:" + SceneSettingsBehaviour.GetHandCount());
			HandIndex = 0;
		}
		if(GameTypeIndex < 0)
		{
			Debug.Log("Major problem with scene configuration - cannot find correct gametype index");
			GameTypeIndex = 0;
		}
		
		// The old clones are removed before the new ones are created, so Current* fields refer
		// only to the new set afterwards.
		DestroyOldSet();

		LoadNewSet(HandIndex, GameTypeIndex);
	}
	
	/// <summary>
	/// Requires CurrentEverythingElse to exist. Wildcards are on only for the two deuces game
	/// types, and the clone is renamed so it can be told apart from the template.
	/// </summary>
	void SetupBetting(int iGameIndex)
	{
		CurrentBettingSystem = CurrentEverythingElse.transform.Find(BettingSystemName).gameObject.GetComponent<BettingSystem>();
		if(GameTypes[iGameIndex] == PublicConstants.GameType.DeucesWildBonus || GameTypes[iGameIndex] == PublicConstants.GameType.Deuces)
		{
			CurrentBettingSystem.bUseWildcards = true;	
		}
		else
		{
			CurrentBettingSystem.bUseWildcards = false;
		}
		CurrentBettingSystem.name = "CurrentBettingSystem";
				
		CurrentBettingSystemInterface = CurrentEverythingElse.transform.Find(BettingSystemInterfaceName).gameObject.GetComponent<BettingSystemInterfaceBehaviour>();
	}
	
	void SetupPlayScreen()
	{
		CurrentPlayScreen = CurrentEverythingElse.transform.Find(PlayScreenName).gameObject.GetComponent<PlayScreenInterfaceBehaviour>();
		
		CurrentPlayScreen.name = "CurrentPlayScreen";
	}
	
	void SetupDealing()
	{
		// SetupDealing needs CurrentEverythingElse, CurrentDealingSystemInterface and
		// CurrentHandSet to be created first, which LoadNewSet does.
		CurrentDealingSystem = CurrentEverythingElse.transform.Find(DealingSystemName).gameObject.GetComponent<DealingSystem>();
		DealingSystemInterfaceBehaviour DSIB = CurrentDealingSystemInterface.GetComponent<DealingSystemInterfaceBehaviour>();
		CurrentDealingSystem.Interface = DSIB;
		
		Hand[] Hands = CurrentHandSet.GetComponentsInChildren<Hand>();
		HandInterfaceBehaviour[] HIBs = CurrentHandSet.GetComponentsInChildren<HandInterfaceBehaviour>();
		
		// Arrays are sized by component count and filled by each component's own HandIndex, not by
		// child order. Indices must be unique and run from 0 to count-1: an out-of-range index
		// throws, and a duplicate leaves another slot null.
		CurrentDealingSystem.Hands = new Hand[Hands.Length];
		
		foreach(Hand H in Hands)
		{
			CurrentDealingSystem.Hands[H.HandIndex] = H;
		}
		DSIB.HandInterfaces = new HandInterfaceBehaviour[HIBs.Length];
		foreach(HandInterfaceBehaviour HIB in HIBs)
		{
			DSIB.HandInterfaces[HIB.HandIndex] = HIB;
		}
	}

	void SetupStopLight(int GameTypeIndex)
	{
		Debug.Log("<<<<< Setup Stoplight >>>>>");
		// The panel is created first because the stoplight needs its StopLightInterfaceBehaviour.
		CurrentStopLightPanel = Instantiate(StopLightPanels[GameTypeIndex]) as GameObject;
		StopLightInterfaceBehaviour sli = CurrentStopLightPanel.GetComponent<StopLightInterfaceBehaviour>();
		// The interface is set on the prefab before cloning, so the clone already holds it when it
		// is created. It is then set again on the clone.
		StopLights[GameTypeIndex].GetComponent<StopLightBehaviour>().Interface = sli;
		CurrentStopLight = Instantiate(StopLights[GameTypeIndex]) as GameObject;
		StopLightBehaviour sl = CurrentStopLight.GetComponent<StopLightBehaviour>();
		sl.Interface = sli;
	}

	/// <summary>
	/// The Sprite argument is not read; the component comes from the object found at Path inside
	/// CurrentHandGuides. Only the four background values of Art assign a field, and any other
	/// value does nothing.
	/// </summary>
	void SetupHandGuideSprite(string Path, PackedSprite Sprite, HandGuideArticle Art)
	{
		Debug.Log("SetupHandGuideSprite:" + Path);

		SplitBetBettingSystem SBBS = CurrentBettingSystem as SplitBetBettingSystem;
		GameObject HGO = CurrentHandGuides.transform.Find(Path).gameObject;

		PackedSprite ST = HGO.GetComponent<PackedSprite>();

		switch(Art)
		{
		case HandGuideArticle.NonSplitBackground_left:		SBBS.NonSplitBackground_left = ST;		break;	       
		case HandGuideArticle.NonSplitBackground_right:		SBBS.NonSplitBackground_right = ST;		break;         
		case HandGuideArticle.SplitBackground_left:			SBBS.SplitBackground_left = ST;			break;	       
		case HandGuideArticle.SplitBackground_right:		SBBS.SplitBackground_right = ST;		break;         
		}
	}

	/// <summary>
	/// Same lookup as SetupHandGuideSprite but for SpriteText labels. Only the six text values of
	/// Art assign a field.
	/// </summary>
	void SetupHandGuideLabel(string Path, SpriteText Label, HandGuideArticle Art)
	{
		SplitBetBettingSystem SBBS = CurrentBettingSystem as SplitBetBettingSystem;
		GameObject HGO = null;

		HGO = CurrentHandGuides.transform.Find(Path).gameObject;

		SpriteText ST = HGO.GetComponent<SpriteText>();
		
		switch(Art)
		{
		case HandGuideArticle.NonSplitText_left:		SBBS.NonSplitText_left = ST;			break;	       
		case HandGuideArticle.NonSplitText_right:		SBBS.NonSplitText_right = ST;			break;         
		case HandGuideArticle.SplitTextLeft_left:		SBBS.SplitTextLeft_left = ST;			break;	       
		case HandGuideArticle.SplitTextLeft_right:		SBBS.SplitTextLeft_right = ST;			break;         
		case HandGuideArticle.SplitTextRight_left:		SBBS.SplitTextRight_left = ST;			break;	       
		case HandGuideArticle.SplitTextRight_right:		SBBS.SplitTextRight_right = ST;			break;         
		}
	}

	/// <summary>
	/// The type test is done on the template, while the assignments go to CurrentBettingSystem. So
	/// this must run after SetupBetting and after CurrentHandGuides is instantiated.
	/// </summary>
	void SetupHandGuides()
	{
		if(TheBettingSystem is SplitBetBettingSystem)
		{
			Debug.Log ("SetupHandGuides");
			SplitBetBettingSystem SBBS = CurrentBettingSystem as SplitBetBettingSystem;
			
			SetupHandGuideSprite(HGName_NonSplitBackground_left,	SBBS.NonSplitBackground_left,	HandGuideArticle.NonSplitBackground_left);
			SetupHandGuideSprite(HGName_SplitBackground_left,		SBBS.SplitBackground_left,		HandGuideArticle.SplitBackground_left);
			SetupHandGuideSprite(HGName_NonSplitBackground_right,	SBBS.NonSplitBackground_right,	HandGuideArticle.NonSplitBackground_right);
			SetupHandGuideSprite(HGName_SplitBackground_right,		SBBS.SplitBackground_right,		HandGuideArticle.SplitBackground_right);
			SetupHandGuideLabel (HGName_NonSplitText_left,			SBBS.NonSplitText_left,			HandGuideArticle.NonSplitText_left);
			SetupHandGuideLabel (HGName_NonSplitText_right,			SBBS.NonSplitText_right,		HandGuideArticle.NonSplitText_right);
			SetupHandGuideLabel (HGName_SplitTextLeft_left,			SBBS.SplitTextLeft_left,		HandGuideArticle.SplitTextLeft_left);
			SetupHandGuideLabel (HGName_SplitTextLeft_right,		SBBS.SplitTextLeft_right,		HandGuideArticle.SplitTextLeft_right);
			SetupHandGuideLabel (HGName_SplitTextRight_left,		SBBS.SplitTextRight_left,		HandGuideArticle.SplitTextRight_left);
			SetupHandGuideLabel (HGName_SplitTextRight_right,		SBBS.SplitTextRight_right,		HandGuideArticle.SplitTextRight_right);
		}
	}
	
	/// <summary>
	/// CurrentHandSet is used as the marker that a set exists, so on the first call nothing is
	/// destroyed.
	/// </summary>
	void DestroyOldSet()
	{
		if(CurrentHandSet != null)
		{
			Destroy(CurrentEverythingElse);
			Destroy(CurrentHandSet);
			Destroy(CurrentHandGuides);
			Destroy(CurrentPayTableHelp);
			Destroy(CurrentAboutScreen);
			Destroy(CurrentStopLight);
			Destroy(CurrentStopLightPanel);
			Destroy(CurrentCreditsAndPaytables);
		}
	}
	
	/// <summary>
	/// Order matters. EverythingElse is cloned first because the dealing, betting and play-screen
	/// lookups search inside it. The hand set and dealing interface are cloned before SetupDealing,
	/// and SetupBetting runs before SetupHandGuides.
	/// </summary>
	void LoadNewSet(int HandIndex, int GameTypeIndex)
	{
		CurrentEverythingElse = Instantiate(EverythingElse) as GameObject;
		CurrentEverythingElse.SetActiveRecursively(true);

		// HandSets is indexed by hand index, while the arrays cloned below are indexed by game
		// type index.
		CurrentHandSet = Instantiate(HandSets[HandIndex]) as GameObject;
		
		CurrentDealingSystemInterface = Instantiate(DealingSystemInterfaces[GameTypeIndex]) as GameObject;
		
		SetupDealing();
		SetupBetting(GameTypeIndex);
	
		CurrentHandSet.SetActiveRecursively(true);

		CurrentHandGuides = Instantiate(HandGuides[GameTypeIndex]) as GameObject;
		CurrentHandGuides.SetActiveRecursively(true);
		
		Debug.Log("Setup HandGuides");
		SetupHandGuides();
		
		SetupPlayScreen();
		
		CurrentPayTableHelp = Instantiate(PayTableHelps[GameTypeIndex]) as GameObject;
		CurrentPayTableHelp.SetActiveRecursively(true);

		CurrentAboutScreen = Instantiate(AboutScreens[GameTypeIndex]) as GameObject;
		CurrentAboutScreen.SetActiveRecursively(true);
		
		SetupStopLight(GameTypeIndex);
		CurrentStopLight.SetActiveRecursively(true);
		CurrentStopLightPanel.SetActiveRecursively(true);
		
		// The credits buttons are rewired to objects inside the cloned play screen, so
		// SetupPlayScreen must have run before this.
		CurrentCreditsAndPaytables = Instantiate(GetCAndP(HandIndex, GameTypeIndex)) as GameObject;
		CreditsAndPaytablesInterfaceBehaviour CPInterface = 
			CurrentCreditsAndPaytables.GetComponent<CreditsAndPaytablesInterfaceBehaviour>();

		// The lookups below require the chosen entry to carry a
		// NewCreditsAndPaytablesInterfaceBehaviour.
		NewCreditsAndPaytablesInterfaceBehaviour NewCPInterface = CPInterface as NewCreditsAndPaytablesInterfaceBehaviour;

		Debug.Log("CreditsResetNButtonName:" + CreditsResetButtonName);

		NewCPInterface.CreditsResetButton	= CurrentPlayScreen.transform.Find(CreditsResetButtonName).gameObject.GetComponent<UIButton>();
		NewCPInterface.Credits100Button		= CurrentPlayScreen.transform.Find(Credits100ButtonName).gameObject.GetComponent<UIButton>();
		NewCPInterface.Credits1000Button	= CurrentPlayScreen.transform.Find(Credits1000ButtonName).gameObject.GetComponent<UIButton>();
		NewCPInterface.Credits5000Button	= CurrentPlayScreen.transform.Find(Credits5000ButtonName).gameObject.GetComponent<UIButton>();
		NewCPInterface.Credits10000Button	= CurrentPlayScreen.transform.Find(Credits10000ButtonName).gameObject.GetComponent<UIButton>();
		NewCPInterface.CloseButton			= CurrentPlayScreen.transform.Find(CloseButtonName).gameObject.GetComponent<UIButton>();
		NewCPInterface.OptionsButton		= CurrentPlayScreen.transform.Find(OptionsButtonName).gameObject.GetComponent<UIButton>();
		NewCPInterface.CreditsButton		= CurrentPlayScreen.transform.Find(CreditsButtonName).gameObject.GetComponent<UIButton>();
		
		CurrentCreditsAndPaytables.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Four layouts. Per family only: one entry per game type. Per family and per hand: hand-major
	/// blocks, e.g. 3 game types, HandIndex 2, GameTypeIndex 1 gives 2*3+1 = 7. Per hand only: one
	/// entry per hand index. With neither flag set it returns null.
	/// </summary>
	GameObject GetCAndP(int HandIndex, int GameTypeIndex)
	{
		if(bCreditsAndPaytablesPerFamily)
		{
			if(!bCreditsAndPaytablesPerHand)
			{
				return CreditsAndPaytables[GameTypeIndex];
			}
			else
			{
				return CreditsAndPaytables[HandIndex * GameTypes.Length + GameTypeIndex];
			}
		}
		else
		{
			if(bCreditsAndPaytablesPerHand)
			{
				return CreditsAndPaytables[HandIndex];
			}
			else
			{
				return null;
			}
		}
	}
	
	/// <summary>
	/// Returns the first position whose game type matches the scene setting, or -1 if none matches.
	/// </summary>
	int GetGameTypeIndex()
	{
		PublicConstants.GameType GT = SceneSettingsBehaviour.GetGameType();
		
		for (int i = 0; i < GameTypes.Length; i++) 
		{
			if(GameTypes[i] == GT)
			{
				return i;
			}
		}
		
		return -1;
	}
	
	/// <summary>
	/// Linear search for the configured hand count. E.g. HandSizes {1,3,5,10} with 5 hands returns
	/// 2; a count that is not listed returns -1.
	/// </summary>
	int GetHandIndex()
	{
		int iHands = SceneSettingsBehaviour.GetHandCount();
		
		for (int i = 0; i < HandSizes.Length; i++) 
		{
			if(HandSizes[i] == iHands)
			{
				return i;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// True once any instance has run Awake, since Instance is only ever assigned there.
	/// </summary>
	public static bool IsRunning()
	{
		if(Instance != null)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Loads the named level through Application.LoadLevel.
	/// </summary>
	public static void UseLoadedScene(string LoadScene, int iHands, PublicConstants.GameType GT)
	{
		Application.LoadLevel(LoadScene);
	}
}
