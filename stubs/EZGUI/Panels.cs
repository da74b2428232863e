// Stand-in for EZ GUI's panels (UIPanelBase, UIPanel, UIPanelManager): a panel brought in is active,
// a dismissed one is inactive (its children keep their own states, unless the scene set deactivateAllOnDismiss:
// then dismissing deactivates every child and bringing in activates them all); transitions end at once.
using UnityEngine;

public class UIPanelBase : MonoBehaviour
{
	public bool deactivateAllOnDismiss = false;
	public void BringIn() { if (deactivateAllOnDismiss) gameObject.SetActiveRecursively(true); else gameObject.SetActive(true); }
	public void Dismiss() { if (deactivateAllOnDismiss) gameObject.SetActiveRecursively(false); else gameObject.SetActive(false); }
}

public class UIPanel : UIPanelBase { }

// Shows one of the panels under it at a time.
public class UIPanelManager : MonoBehaviour
{
	UIPanelBase[] Panels() { return GetComponentsInChildren<UIPanelBase>(true); }
	public void DismissImmediate() { foreach (UIPanelBase p in Panels()) p.Dismiss(); }
	public void BringInImmediate(UIPanelBase panel)
	{
		foreach (UIPanelBase p in Panels()) if (p != panel) p.Dismiss();
		panel.BringIn();
	}
}
