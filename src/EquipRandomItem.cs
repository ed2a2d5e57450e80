using UnityEngine;

/// <summary>
/// Example script showing how to equip a random item from inside the database every time you click on the object.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Draws only from the first database; an empty item list does nothing.
		var db = InvDatabase.list[0];
		if (db.items.Count == 0) return;

		int maxQuality = 12;
		int index = Random.Range(0, db.items.Count);
		var template = db.items[index];
		// The list index is used as the item ID.
		var item = new InvGameItem(index, template);
		// Integer Random.Range excludes 12, so quality is 0 to 11.
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
		equipment.Equip(item);
	}
}
