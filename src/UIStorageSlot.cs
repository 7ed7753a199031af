using UnityEngine;

/// <summary>
/// Visual slot used by the item storage system. The visual icon, background, and quality borders are all managed here.
/// This script can be derived from to create custom item slots, such as skill bar icons.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	/// <summary>
	/// With no storage assigned, the slot shows nothing and Replace hands the item back unchanged.
	/// </summary>
	public UIItemStorage storage;
	public int slot;

	// Observed item -- an item inside the storage
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	// Replace the currently stored item
	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
