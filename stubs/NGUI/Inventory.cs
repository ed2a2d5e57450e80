// Stand-in for the NGUI example inventory (InvBaseItem, InvGameItem, InvDatabase, InvEquipment):
// items, their databases and the equipment that attaches them. Not NGUI itself.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Ruined, Poor, Worn, Plain, Sturdy, Fine, Polished, Superior, Rare, Epic, Heroic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem (int id, InvBaseItem bi)
	{
		this.id = id;
		baseItem = bi;
	}
}

/// <summary>A list of items; every enabled database is in list.</summary>
public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }

	/// <summary>The item at that index, counting through the databases in turn.</summary>
	public static InvBaseItem FindByID (int id)
	{
		foreach (InvDatabase db in list)
		{
			if (id < db.items.Count) return id < 0 ? null : db.items[id];
			id -= db.items.Count;
		}
		return null;
	}
}

/// <summary>The items worn, one per slot, each shown on the attachment points of its slot.</summary>
public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip (InvGameItem item)
	{
		return item == null ? null : Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem (InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>Puts item in the slot and returns the one it held; an item of another slot is handed back.</summary>
	public InvGameItem Replace (InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem old = GetItem(slot);
		mItems[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return old;
	}
}
