/*
 * Each LateUpdate projects topLeft and bottomRight through sourceCamera and fits this camera's
 * viewport rect and orthographic size to the screen region between them.
 */
using UnityEngine;

/// <summary>
/// Fits this camera's viewport to the screen area between two transforms seen by the source camera.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null)
		{
			sourceCamera = Camera.main;
		}
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// Screen y grows upward, so br.y is the bottom edge. For example, tl (100,400) and br
			// (300,200) on an 800x600 screen give the rect (0.125, 0.333, 0.25, 0.333).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// This keeps world units per pixel equal to those of a full-screen camera of size
			// fullSize.
			float size = fullSize * rect.height;
			if (rect != mCam.rect)
			{
				mCam.rect = rect;
			}
			if(mCam.orthographicSize != size)
			{
				mCam.orthographicSize = size;
			}
		}
	}
}
