// Small replacement for NGUI's example inventory type InvBaseItem: the template of an item kind.
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head, Legs, Feet, Trinket }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
}
