using System;
using Xunit;

public class MessengerTests
{
	[Fact]
	public void ABroadcastThatNobodyHearsIsFine()
	{
		Messenger<float>.Broadcast(MessengerMessageType.FakeTapToReturnClick, 0f);
		PublicMessenger<bool>.Broadcast(PublicMessengerMessageType.PreviewModeEnabled, true);
	}

	[Fact]
	public void AMessageWhoseLastListenerGoesIsDroppedAndNoLongerHeard()
	{
		int heard = 0;
		Callback<float> listener = f => heard++;
		Messenger<float>.AddListener(MessengerMessageType.FakeGoldBannerClick, listener);
		Messenger<float>.Broadcast(MessengerMessageType.FakeGoldBannerClick, 0f);
		Messenger<float>.RemoveListener(MessengerMessageType.FakeGoldBannerClick, listener);
		Assert.False(MessengerInternal.eventTable.ContainsKey(MessengerMessageType.FakeGoldBannerClick));
		Messenger<float>.Broadcast(MessengerMessageType.FakeGoldBannerClick, 0f);
		Assert.Equal(1, heard);
	}

	[Fact]
	public void AListenerOrBroadcastOfAnotherSignatureIsRefused()
	{
		Callback<float> listener = f => { };
		Messenger<float>.AddListener(MessengerMessageType.PPCameraZoomIn, listener);
		try
		{
			Assert.Throws<MessengerInternal.ListenerException>(() => Messenger<int>.AddListener(MessengerMessageType.PPCameraZoomIn, i => { }));
			Assert.Throws<MessengerInternal.BroadcastException>(() => Messenger<int>.Broadcast(MessengerMessageType.PPCameraZoomIn, 1));
		}
		finally { Messenger<float>.RemoveListener(MessengerMessageType.PPCameraZoomIn, listener); }
	}
}
