/*
 * Equips the listed item IDs on this object once at start, adding the equipment component if it is
 * missing, and then removes itself. Each item found gets a random quality and a level within its
 * template's range, while unknown IDs only log a warning.
 */
using UnityEngine;

/// <summary>
/// Simple script that will add the equipment component, equip some items, and then remove itself.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment equipment = GetComponent<InvEquipment>();
			if (equipment == null) equipment = gameObject.AddComponent<InvEquipment>();

			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem bi = InvDatabase.FindByID(id);

				if (bi != null)
				{
					InvGameItem res = new InvGameItem(id, bi);
					// Random.Range with integers excludes the upper bound, so quality runs from 0
					// to 11.
					res.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					res.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					equipment.Equip(res);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}
