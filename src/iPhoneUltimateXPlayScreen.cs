/*
 * After the base start-up, moves the More Games button up 68 units when the listener reports the
 * game as purchased.
 */
using UnityEngine;

public class iPhoneUltimateXPlayScreen : PlayScreenInterfaceBehaviour {
	public Iphone3510Listener listener;
	protected override void OnStart() {
		base.OnStart();
		if(listener.isPurchased())
		{
			Vector3 v = MoreGamesButton.transform.position;
			v.y+=68;
			MoreGamesButton.transform.position = v;
		}
	}
}
