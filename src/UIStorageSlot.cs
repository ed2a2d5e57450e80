using UnityEngine;

/// <summary>
/// Basic inventory slot that will hold the specified type of items.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into storage; without storage the slot reads empty and Replace returns the item
	/// unchanged.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// Get or set the stored item, caching it for speed.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Replace the currently stored item with the new one.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item) { return (storage != null) ? storage.Replace(slot, item) : item; }
}
