using UnityEngine;

/// <summary>
/// Shows the texts that the wave managers send as DrawTextCenterScreen on this object's GUIText.
/// </summary>
public class WaveText : MonoBehaviour {

	void DrawTextCenterScreen(string text)
	{
		guiText.text = text;
	}
}
