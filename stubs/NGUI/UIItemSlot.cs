// Small replacement for NGUI's example inventory type UIItemSlot: a slot showing and swapping one item.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem heldItem;

	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace (InvGameItem item);

	void Update ()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.name : "";
	}

	void OnClick () { heldItem = Replace(heldItem); }
}
