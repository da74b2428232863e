// Stand-in for EZ GUI's panels (UIPanelBase, UIPanel, UIPanelManager): a panel brought in is active,
// a dismissed one is inactive (its children keep their own states); transitions end at once.
using UnityEngine;

public class UIPanelBase : MonoBehaviour
{
	public void BringIn() { gameObject.SetActive(true); }
	public void Dismiss() { gameObject.SetActive(false); }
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
