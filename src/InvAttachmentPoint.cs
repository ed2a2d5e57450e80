using UnityEngine;

/// <summary>
/// Each item can be equipped with a visual link. If the link is present, it's visually attached to one of these points.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab as a child.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again returns the existing child untouched.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			// The old child goes first; a null prefab just clears the point.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform trans = transform;
				mChild = Instantiate(mPrefab, trans.position, trans.rotation) as GameObject;
				Transform t = mChild.transform;
				// Parented first, then the local transform is reset so the child sits exactly on
				// the point at unit scale.
				t.parent = trans;
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
