/*
 * After the base Start runs, sets up the purchaseNow button so that a press calls purchaseFromGame
 * on this listener.
 */
using UnityEngine;

public class iPhoneUltimateXListener : Iphone3510Listener {

	public UIButton purchaseNow;
    protected override void Start()
    {
        base.Start();

		purchaseNow.methodToInvoke="purchaseFromGame";
		purchaseNow.scriptWithMethodToInvoke = this;
		purchaseNow.whenToInvoke = POINTER_INFO.INPUT_EVENT.PRESS;
    }
}
