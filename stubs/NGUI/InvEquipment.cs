// Small replacement for NGUI's example inventory type InvEquipment: one item per slot.
using System.Collections.Generic;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip (InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>
	/// Stores any item in any slot, even None, unlike NGUI, which hands back an item whose slot
	/// differs or is None without equipping it.
	/// </summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		return prev;
	}
}
