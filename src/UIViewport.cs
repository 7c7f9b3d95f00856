using UnityEngine;

/// <summary>
/// Attaching this camera to a GameObject will make it remain within the specified bounds.
/// Note that this is achieved by modifying the camera's rect and orthographic size.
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
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Normalized viewport rect; screen y grows upward, so bottomRight gives the bottom
			// edge. E.g. v0 (100,900), v1 (500,300) on 1000x1000 gives (0.1, 0.3, 0.4, 0.6).
			Rect r = new Rect(
				v0.x / Screen.width,
				v1.y / Screen.height,
				(v1.x - v0.x) / Screen.width,
				(v0.y - v1.y) / Screen.height);

			// Height 0.6 with fullSize 1 gives size 0.6.
			float size = fullSize * r.height;

			if (r != mCam.rect)
				mCam.rect = r;

			if (mCam.orthographicSize != size)
				mCam.orthographicSize = size;
		}
	}
}
