using UnityEngine;

/// <summary>
/// Example script showing how an item can be added to the inventory on click.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Items are drawn only from the first database in the list.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qualityTotal = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		// The list index serves as the item id here.
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityTotal);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
