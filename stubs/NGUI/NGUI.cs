// Stand-in for the NGUI toolkit's widgets that the scripts use (UIEventListener, UILabel, UISlider,
// NGUITools, UISlicedSprite, UIItemSlot, UIItemStorage): their state, without drawing. Not NGUI itself.
using UnityEngine;

/// <summary>Turns the OnClick that a tap sends into a call of onClick.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);

	public VoidDelegate onClick;

	public static UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}

	void OnClick ()
	{
		if (onClick != null) onClick(gameObject);
	}
}

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	float mValue;

	/// <summary>Kept within 0 to 1.</summary>
	public float sliderValue { get { return mValue; } set { mValue = System.Math.Clamp(value, 0f, 1f); } }
}

public static class NGUITools
{
	/// <summary>An int from min to max, both ends included.</summary>
	public static int RandomRange (int min, int max)
	{
		return min == max ? min : Random.Range(min, max + 1);
	}
}

public class UISlicedSprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	public virtual Type type { get { return Type.Sliced; } }
}

/// <summary>A slot of the inventory: a tap swaps the item on the cursor with the slot's item.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item the cursor holds.</summary>
	public static InvGameItem heldItem;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace (InvGameItem item);

	void OnClick ()
	{
		heldItem = Replace(heldItem);
	}
}

/// <summary>Holds items in a set number of slots.</summary>
public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	InvGameItem[] mItems;

	public InvGameItem GetItem (int slot)
	{
		return mItems != null && slot >= 0 && slot < mItems.Length ? mItems[slot] : null;
	}

	/// <summary>Puts item in the slot and returns the one it held; a slot out of range hands item back.</summary>
	public InvGameItem Replace (int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		if (mItems == null) mItems = new InvGameItem[maxItemCount];
		InvGameItem old = mItems[slot];
		mItems[slot] = item;
		return old;
	}
}
