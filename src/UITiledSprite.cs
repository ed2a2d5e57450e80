using UnityEngine;

/// <summary>
/// Sprite type used to create patterns.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Always reports Tiled, whatever the sliced base class would return.
	/// </summary>
	public override Type type { get { return Type.Tiled; } }
}
