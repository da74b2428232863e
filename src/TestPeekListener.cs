/*
 * Counts peek messages: each deal or draw begin message resets its counter to zero, and each
 * received card array increments that counter.
 */
using UnityEngine;

public class TestPeekListener : MonoBehaviour
{
	/// <summary>
	/// These starting values hold only until the first begin message resets them.
	/// </summary>
	private int iPeekDealIndex = 27;
	private int iPeekDrawIndex = 34;
	
	/// <summary>
	/// Each AddListener here is paired with a RemoveListener in OnDisable using the same message
	/// type and handler, so the handlers stop being called while the component is disabled.
	/// </summary>
	void OnEnable()
	{
    	PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PeekDealBegins, OnPeekDealBegin);
		PublicMessenger<Card[]>.AddListener(PublicMessengerMessageType.PeekDealReceived, OnPeekDealReceived);
		PublicMessenger<bool>.AddListener(PublicMessengerMessageType.PeekDrawBegins, OnPeekDrawBegin);
		PublicMessenger<Card[]>.AddListener(PublicMessengerMessageType.PeekDrawReceived, OnPeekDrawReceived);
		PublicMessenger<float>.AddListener(PublicMessengerMessageType.VolumeChanged, VolSet);
	}
	
	void OnDisable()
	{
    	PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PeekDealBegins, OnPeekDealBegin);
		PublicMessenger<Card[]>.RemoveListener(PublicMessengerMessageType.PeekDealReceived, OnPeekDealReceived);
		PublicMessenger<bool>.RemoveListener(PublicMessengerMessageType.PeekDrawBegins, OnPeekDrawBegin);
		PublicMessenger<Card[]>.RemoveListener(PublicMessengerMessageType.PeekDrawReceived, OnPeekDrawReceived);
		PublicMessenger<float>.RemoveListener(PublicMessengerMessageType.VolumeChanged, VolSet);
	}
	
	
	private void VolSet(float f)
	{
	}
	
	/// <summary>
	/// The bool argument is ignored; only the arrival of the message matters.
	/// </summary>
	private void OnPeekDealBegin(bool bNullParameter)
	{
		iPeekDealIndex = 0;
	}
	
	private void OnPeekDealReceived(Card[] Cards)
	{
		iPeekDealIndex ++;
	}
	
	private void OnPeekDrawBegin(bool bNullParameter)
	{
		iPeekDrawIndex = 0;
	}
	
	private void OnPeekDrawReceived(Card[] Cards)
	{
		iPeekDrawIndex ++;
	}
}
