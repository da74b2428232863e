using UnityEngine;

/// <summary>
/// Turns a touch on one of the zones (uiGameObjects), or a swipe across several, into Click(i). Each
/// zone is clicked once per touch, from the frame the finger comes down until it lifts.
/// </summary>
public class SwipeableObject : MonoBehaviour
{
	public GameObject[] uiGameObjects;
	bool[] swiped;

	protected virtual void OnStart()
	{
		GetSwipeZones();
		ClearSwipes();
	}

	protected virtual void GetSwipeZones()
	{
	}

	protected virtual void Click(int i)
	{
	}

	protected void UpdateSwipes()
	{
		if (uiGameObjects == null)
			return;
		if (swiped == null || swiped.Length != uiGameObjects.Length)
			ClearSwipes();
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				ClearSwipes();
				continue;
			}
			Vector3 point = Camera.main != null ? Camera.main.ScreenToWorldPoint(touch.position) : (Vector3)touch.position;
			for (int i = 0; i < uiGameObjects.Length; i++)
			{
				GameObject zone = uiGameObjects[i];
				if (zone == null || !zone.activeInHierarchy || swiped[i])
					continue;
				Bounds bounds = zone.collider != null ? zone.collider.bounds : new Bounds(zone.transform.position, zone.transform.lossyScale);
				if (bounds.Contains(point))
				{
					swiped[i] = true;
					Click(i);
				}
			}
		}
	}

	protected void ClearSwipes()
	{
		swiped = new bool[uiGameObjects == null ? 0 : uiGameObjects.Length];
	}
}
