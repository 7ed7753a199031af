/*
 * Drives the inventory components through scenes built in code. Items are equipped from ids or at
 * random, moved between an equipment slot and a storage slot through the shared held item, and
 * replaced at an attachment point that keeps only its newest child. Steps that depend on per-frame
 * work call Host.Frame before their assertions.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	/// <summary>
	/// Database list and held item are static and outlive a test, so they are emptied before the
	/// build runs. The output writer stays attached to the host until a test sets Host.Out back to
	/// null.
	/// </summary>
	static void Scene (Action build, TextWriter output = null)
	{
		Host.Reset();
		Host.Out = output;
		InvDatabase.list.Clear();
		UIItemSlot.heldItem = null;
		Host.RegisterScene(0, build);
		Host.LoadFirstScene(0);
		Host.Frame();
	}

	static InvDatabase Db (params string[] names)
	{
		var db = new GameObject("Database").AddComponent<InvDatabase>();
		// Item i gets id i and slot value i + 1. For Db("Sword", "Shield", "Armor"), the test
		// expects Sword to fit the Weapon slot and Shield the Shield slot.
		for (int i = 0; i < names.Length; ++i)
			db.items.Add(new InvBaseItem { id = i, name = names[i], slot = (InvBaseItem.Slot)(i + 1), maxItemLevel = 3 });
		return db;
	}

	static T Add<T> (string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	static T Slot<T> (string name) where T : UIItemSlot, new() { var s = Add<T>(name); s.label = s.gameObject.AddComponent<UILabel>(); return s; }

	[Fact]
	public void EquipsAttachesAndSwapsInAScene ()
	{
		var log = new StringWriter();
		InvEquipment eq = null, other = null;
		UIEquipmentSlot es = null;
		UIStorageSlot ss = null;
		Scene(() => {
			InvDatabase db = Db("Sword", "Shield", "Armor");
			var hero = new GameObject("Hero");
			eq = hero.AddComponent<InvEquipment>();
			// Id 9 matches nothing in the three-item database, so only ids 0 and 1 get equipped
			// and the unresolved id is written to the captured log.
			hero.AddComponent<EquipItems>().itemIDs = new[] { 0, 9, 1 };
			other = Add<InvEquipment>("Mannequin");
			other.gameObject.AddComponent<EquipRandomItem>().equipment = other;
			es = Slot<UIEquipmentSlot>("WeaponSlot");
			es.equipment = eq;
			es.slot = InvBaseItem.Slot.Weapon;
			ss = Slot<UIStorageSlot>("StorageSlot");
			ss.storage = ss.gameObject.AddComponent<UIItemStorage>();
			ss.storage.Replace(0, new InvGameItem(2, db.items[2]));
		}, log);
		Host.Out = null;
		Assert.Equal("Sword", eq.GetItem(InvBaseItem.Slot.Weapon).name);
		Assert.Equal("Shield", eq.GetItem(InvBaseItem.Slot.Shield).name);
		Assert.Contains("Can't resolve the item ID of 9", log.ToString());

		other.gameObject.SendMessage("OnClick");
		Assert.Single(Enum.GetValues<InvBaseItem.Slot>(), s => other.GetItem(s) != null);

		Assert.Equal("Sword", es.label.text);
		Assert.Equal("Armor", ss.label.text);
		// The first click lifts the Sword into the held item. The second puts the Sword into
		// storage and picks up the Armor, leaving the weapon slot empty once a frame has refreshed
		// the labels.
		es.gameObject.SendMessage("OnClick");
		ss.gameObject.SendMessage("OnClick");
		Host.Frame();
		Assert.Equal("", es.label.text);
		Assert.Equal("Sword", ss.label.text);
		Assert.Equal("Armor", UIItemSlot.heldItem.name);

		var point = Add<InvAttachmentPoint>("Hand");
		GameObject first = point.Attach(Host.MakePrefab("Club"));
		Assert.Equal("Club(Clone)", first.name);
		Assert.Same(point.transform, first.transform.parent);
		GameObject second = point.Attach(Host.MakePrefab("Axe"));
		Host.Frame();
		// Attaching a second prefab replaces the first, which is destroyed only after a frame; the
		// check relies on Unity's null test for destroyed objects.
		Assert.True(first == null);
		Assert.Equal(1, point.transform.childCount);
		Assert.Same(second.transform, point.transform.GetChild(0));
	}

	[Fact]
	public void Rules ()
	{
		InvEquipment eq = null;
		UIEquipmentSlot lone = null;
		Scene(() => {
			// The first database is empty and the second holds one Sword renumbered to id 5, which
			// lookups must still find.
			Db();
			Db("Sword").items[0].id = 5;
			eq = Add<InvEquipment>("Hero");
			eq.gameObject.AddComponent<EquipRandomItem>().equipment = eq;
			lone = Add<UIEquipmentSlot>("Slot");
		});
		// an unknown id; ids are found in any database
		Assert.Equal("Sword", InvDatabase.FindByID(5).name);
		Assert.Null(InvDatabase.FindByID(6));
		// an empty (first) database
		eq.gameObject.SendMessage("OnClick");
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Weapon));
		// a slot with no equipment hands the item back
		var item = new InvGameItem(5, InvDatabase.FindByID(5));
		UIItemSlot.heldItem = item;
		lone.gameObject.SendMessage("OnClick");
		Assert.Same(item, UIItemSlot.heldItem);
	}
}
