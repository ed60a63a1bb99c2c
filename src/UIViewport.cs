/*
 * Each late update, fits this camera's viewport between two transforms as seen by a source camera,
 * which defaults to the main camera, and scales its orthographic size with that height.
 */
using UnityEngine;

/// <summary>
/// Simple script that copies the coordinates from specified transforms Use this to create picture in picture effect.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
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
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen pixels become 0–1 fractions: corners at (100,500) and (300,200) on an 800x600
			// screen give x 0.125, y 0.333, width 0.25 and height 0.5, so size is half of
			// fullSize.
			Rect rect = new Rect(
				tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
