/*
 * Abstract banner contract: subclasses show and hide a banner.
 */
using UnityEngine;

public abstract class AdMobMgrBase : MonoBehaviour
{
	public virtual void Awake()
	{
		
	}
	
	public abstract void HideBanner();
	
	public abstract void ShowBanner();
}
