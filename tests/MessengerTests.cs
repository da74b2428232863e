/*
 * Checks the static messenger's contract. A broadcast with no listeners completes without
 * throwing. Removing a message's last listener drops its entry from the shared event table, so a
 * later broadcast reaches nobody. A listener or broadcast whose argument type differs from the one
 * already registered for that message is refused with an exception.
 */
using System;
using Xunit;

public class MessengerTests
{
	[Fact]
	public void ABroadcastThatNobodyHearsIsFine()
	{
		Messenger<float>.Broadcast(MessengerMessageType.BetOne, 0f);
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.ShowWinIndicators, true);
	}

	[Fact]
	public void AMessageWhoseLastListenerGoesIsDroppedAndNoLongerHeard()
	{
		int heard = 0;
		Callback<float> listener = f => heard++;
		Messenger<float>.AddListener(MessengerMessageType.ZeroBet, listener);
		Messenger<float>.Broadcast(MessengerMessageType.ZeroBet, 0f);
		Messenger<float>.RemoveListener(MessengerMessageType.ZeroBet, listener);
		// The table is shared static state, so the entry must be gone here rather than left empty;
		// the next broadcast must not reach the removed listener, which keeps heard at 1.
		Assert.False(MessengerInternal.eventTable.ContainsKey(MessengerMessageType.ZeroBet));
		Messenger<float>.Broadcast(MessengerMessageType.ZeroBet, 0f);
		Assert.Equal(1, heard);
	}

	[Fact]
	public void AListenerOrBroadcastOfAnotherSignatureIsRefused()
	{
		Callback<float> listener = f => { };
		Messenger<float>.AddListener(MessengerMessageType.RegisterHandInterface, listener);
		// The float listener is removed in finally so RegisterHandInterface is not left registered
		// for later tests even when an assert fails.
		try
		{
			Assert.Throws<MessengerInternal.ListenerException>(() => Messenger<int>.AddListener(MessengerMessageType.RegisterHandInterface, i => { }));
			Assert.Throws<MessengerInternal.BroadcastException>(() => Messenger<int>.Broadcast(MessengerMessageType.RegisterHandInterface, 1));
		}
		finally { Messenger<float>.RemoveListener(MessengerMessageType.RegisterHandInterface, listener); }
	}
}
