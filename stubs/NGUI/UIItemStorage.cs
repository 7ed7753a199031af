// Small replacement for NGUI's example inventory type UIItemStorage: a fixed number of places.
using UnityEngine;

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;

	InvGameItem[] mItems;

	InvGameItem[] items { get { if (mItems == null) mItems = new InvGameItem[maxItemCount]; return mItems; } }

	public InvGameItem GetItem (int index) { return index >= 0 && index < items.Length ? items[index] : null; }

	public InvGameItem Replace (int index, InvGameItem item)
	{
		if (index < 0 || index >= items.Length) return item;
		InvGameItem prev = items[index];
		items[index] = item;
		return prev;
	}
}
