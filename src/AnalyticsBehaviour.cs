using UnityEngine;
using System;
using P31RestKit;


public class AnalyticsBehaviour: MonoBehaviour
{
	long GameID;
	string GUID = "guid";
	string APIKey = "apikey";
	bool Premium;
	string CurrentLevel = "Mother";
	PublicConstants.GameType CurrentMode;
	
	
	
	// Nothing else calls Initialize and GameOpens: the app start does.
	void Start() { Initialize(); GameOpens(); }
	
	void Initialize()
	{
		Playtomic.Initialize(GameID, GUID, APIKey);
		
		if(Premium)
		{
			Playtomic.SetSSL();	
		}
		
	}
	
	void GameOpens()
	{
		#if UNITY_EDITOR
		return;
		#endif
		
		Playtomic.Log.View();
		
	}	
	
	void AppResumes()
	{
		Playtomic.Log.View();
	}
	
	
	void NewGameStarted (InAppPurchasingBehaviour.GamePurchaseType Game)
	{
		#if UNITY_EDITOR
		return;
		#endif
		
		CurrentLevel = Game.ToString();
		Playtomic.Log.Play();
		Playtomic.Log.LevelCounterMetric("Play Game", CurrentLevel);
        
		Playtomic.Log.LevelRangedMetric("Screen Width", CurrentLevel, Screen.width);
		Playtomic.Log.LevelRangedMetric("Screen Height", CurrentLevel, Screen.height);
        
		LogDevice();
	}
	
	void LogDevice()
	{
		System.OperatingSystem OSVersionInfo = null;
        
		switch(Application.platform)
		{
		case RuntimePlatform.WindowsPlayer:
			Playtomic.Log.LevelCounterMetric("Operating System : Windows", "Mother", true);
			OSVersionInfo = System.Environment.OSVersion;
                
			Playtomic.Log.LevelCounterMetric("Windows Version : " + OSVersionInfo.VersionString, "Mother", true);
                
			break;
		case RuntimePlatform.OSXPlayer:
			Playtomic.Log.LevelCounterMetric("Operating System : OSX", "Mother", true);
			OSVersionInfo = System.Environment.OSVersion;
                
			Playtomic.Log.LevelCounterMetric("OSX Version : " + OSVersionInfo.VersionString, "Mother", true);
                
			break;
		case RuntimePlatform.IPhonePlayer:
			Playtomic.Log.LevelCounterMetric("Operating System : iOS", "Mother", true);
                
			Playtomic.Log.LevelCounterMetric("iOS Device Model : " + SystemInfo.deviceModel, "Mother", true);
			Playtomic.Log.LevelCounterMetric("iOS Device Name : " + SystemInfo.deviceName, "Mother", true);
                
			break;
		case RuntimePlatform.Android:
			Playtomic.Log.LevelCounterMetric("OperatingSystem : Android", "Mother", true);
			Playtomic.Log.LevelCounterMetric("Android Device Model : " + SystemInfo.deviceModel, "Mother", true);
			Playtomic.Log.LevelCounterMetric("Android Device Name : " + SystemInfo.deviceName, "Mother", true);
			break;
		}
	}		
	
	void PickButtonPressed(float f)
	{
		Playtomic.Log.LevelCounterMetric("PickButton Pressed", CurrentLevel);
	}		
	
	void OpenHelpSeePays(float f)
	{
		Playtomic.Log.LevelCounterMetric("Help/SeePays Pressed", CurrentLevel);
	}		
	
	void SceneLoadedTime(LevelLoadTimeMetric M)
	{
		Playtomic.Log.LevelRangedMetric("Level Load Time:", M.Level, M.Span.Seconds);
	}
	
	void OnApplicationPause(bool IsPaused)
	{
		if(!IsPaused)
		{
			AppResumes();
		}
        
	}
	
	void GameStateBegins(GameState S)
	{
		if(S is DealingGameState)
		{
			Playtomic.Log.LevelCounterMetric("Hand Dealt : " +CurrentMode.ToString(), CurrentLevel);
                	
		}
	}
	
	void SetGameType(PublicConstants.GameType T)
	{
		CurrentMode = T;
		Playtomic.Log.LevelCounterMetric("Game Mode:" + T.ToString(), CurrentLevel);
	}
	void SetPaytable(PayTableBehaviour P)
	{
		Playtomic.Log.LevelCounterMetric("Set Paytable:" + P.GetFamily().ToString()
			 ,CurrentLevel);
	}
	
	void OnEnable()
	{
		Messenger<InAppPurchasingBehaviour.GamePurchaseType>.AddListener(MessengerMessageType.NewGameStarted, NewGameStarted);
		Messenger<float>.AddListener(MessengerMessageType.OpenPickScreen, PickButtonPressed);
		Messenger<float>.AddListener(MessengerMessageType.OpenSeePayTableInterface, OpenHelpSeePays);		
		Messenger<float>.AddListener(MessengerMessageType.OpenHelpInterface, OpenHelpSeePays);		
		Messenger<LevelLoadTimeMetric>.AddListener(MessengerMessageType.SceneLoadedTime, SceneLoadedTime);		
		Messenger<PublicConstants.GameType>.AddListener(MessengerMessageType.AnnounceGameType, SetGameType);		
		
		PublicMessenger<GameState>.AddListener(PublicMessengerMessageType.GameStateBegins, GameStateBegins);
		
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable,SetPaytable);
		
		
		
		
	}
	
	void OnDisable()
	{
        
        
		Messenger<InAppPurchasingBehaviour.GamePurchaseType>.RemoveListener(MessengerMessageType.NewGameStarted, NewGameStarted);		
		Messenger<float>.RemoveListener(MessengerMessageType.OpenPickScreen, PickButtonPressed);		
		Messenger<float>.RemoveListener(MessengerMessageType.OpenSeePayTableInterface,OpenHelpSeePays);		
		Messenger<float>.RemoveListener(MessengerMessageType.OpenHelpInterface,OpenHelpSeePays);		
		Messenger<LevelLoadTimeMetric>.RemoveListener(MessengerMessageType.SceneLoadedTime, SceneLoadedTime);		
		Messenger<PublicConstants.GameType>.RemoveListener(MessengerMessageType.AnnounceGameType,SetGameType);		
		
		PublicMessenger<GameState>.RemoveListener(PublicMessengerMessageType.GameStateBegins, GameStateBegins);
		
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable,SetPaytable);
	}
}
