// Stand-in for EZ GUI's scroll list (UIScrollList) and its items (IUIListObject, UIListItem,
// UIListItemContainer): the list keeps its items in order; scrolling to an item ends at once, and the
// snapped delegates hear that item.
using System.Collections.Generic;
using UnityEngine;

public interface IUIListObject
{
	GameObject gameObject { get; }
}

public class UIListItem : UIButton, IUIListObject { }

public class UIListItemContainer : MonoBehaviour, IUIListObject { }

public class UIScrollList : MonoBehaviour
{
	public delegate void ItemSnappedDelegate(IUIListObject item);
	List<IUIListObject> items = new List<IUIListObject>();
	ItemSnappedDelegate itemSnapped;
	public int selectedIndex = -1, scrolledIndex = -1;

	public int Count { get { return items.Count; } }

	public void AddItem(IUIListObject item)
	{
		item.gameObject.transform.parent = transform;
		items.Add(item);
	}
	public IUIListObject CreateItem(GameObject prefab)
	{
		GameObject go = (GameObject)Instantiate(prefab);
		IUIListObject item = go.GetComponent<IUIListObject>();
		AddItem(item);
		return item;
	}
	public void ClearList(bool destroy)
	{
		if (destroy) foreach (IUIListObject i in items) Destroy(i.gameObject);
		items.Clear();
		selectedIndex = scrolledIndex = -1;
	}
	public void SetSelectedItem(int i) { selectedIndex = i; }
	public void AddItemSnappedDelegate(ItemSnappedDelegate del) { itemSnapped += del; }
	public void ScrollToItem(int i, float scrollTime)
	{
		scrolledIndex = i;
		if (itemSnapped != null) itemSnapped(items[i]);
	}
}
