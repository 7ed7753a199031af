using UnityEngine;

/// <summary>
/// Visual slot used by the equipment system. The visual icon, background, and quality borders are all managed here.
/// This script can be derived from to create custom item slots, such as skill bar icons.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	/// <summary>
	/// With no equipment assigned, the slot shows nothing and Replace hands the item back
	/// unchanged.
	/// </summary>
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	// Observed item -- the equipped item
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	// Replace the currently equipped item
	protected override InvGameItem Replace (InvGameItem item) { return (equipment != null) ? equipment.Replace(slot, item) : item; }
}
