// Small replacement for NGUI's example inventory type InvGameItem: one item made from a base item.
public class InvGameItem
{
	public enum Quality { Junk, Poor, Worn, Plain, Sturdy, Fine, Good, Superior, Rare, Epic, Mythic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }

	public string name { get { return baseItem != null ? baseItem.name : null; } }
}
