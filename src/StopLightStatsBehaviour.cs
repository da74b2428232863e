using UnityEngine;

/// <summary>
/// Keeps the stop light's hands played and hands correct for the pay table in force, in PlayerPrefs, and
/// answers RequestStopLightStats with the counts and the percentage.
/// </summary>
public class StopLightStatsBehaviour : MonoBehaviour
{
	public static StopLightStatsBehaviour Instance;
	public static int GM;
	public static int HandsPlayed;
	public static int HandsCorrect;

	protected string UniqueHandsPlayedVariableName = "HandsPlayed";
	protected string UniqueHandsCorrectVariableName = "HandsCorrect";

	protected virtual void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		Messenger<PayTableBehaviour>.AddListener(MessengerMessageType.ViewPayTable, NewPayTableSet);
		Messenger<float>.AddListener(MessengerMessageType.RequestStopLightStats, StatsRequested);
	}

	void OnDisable()
	{
		Messenger<PayTableBehaviour>.RemoveListener(MessengerMessageType.ViewPayTable, NewPayTableSet);
		Messenger<float>.RemoveListener(MessengerMessageType.RequestStopLightStats, StatsRequested);
	}

	protected virtual void NewPayTableSet(PayTableBehaviour P)
	{
		UniqueHandsPlayedVariableName = P.GetGameType() + "_HandsPlayed";
		UniqueHandsCorrectVariableName = P.GetGameType() + "_HandsCorrect";
		HandsPlayed = PlayerPrefs.GetInt(UniqueHandsPlayedVariableName);
		HandsCorrect = PlayerPrefs.GetInt(UniqueHandsCorrectVariableName);
	}

	protected void StatsRequested(float f)
	{
		Messenger<int>.Broadcast(MessengerMessageType.DisplayStopLightHandsPlayed, HandsPlayed);
		Messenger<int>.Broadcast(MessengerMessageType.DisplayStopLightHandsCorrect, HandsCorrect);
		Messenger<int>.Broadcast(MessengerMessageType.DisplayStopLightCorrectPercentage, HandsPlayed == 0 ? 0 : HandsCorrect * 100 / HandsPlayed);
	}

	public static void Reset()
	{
		HandsPlayed = 0;
		HandsCorrect = 0;
		if (Instance != null)
		{
			PlayerPrefs.SetInt(Instance.UniqueHandsPlayedVariableName, 0);
			PlayerPrefs.SetInt(Instance.UniqueHandsCorrectVariableName, 0);
			Instance.StatsRequested(0);
		}
	}
}
