using UnityEngine;

/// <summary>
/// Add this script to your camera to create a custom viewport rectangle for it. For example, you can create
/// a split-screen game this way, with two cameras each using only one half of the screen.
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
	
	private Camera mCam;

	// Use this for initialization
	void Start ()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	// Update the viewport rect
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Viewport rects are normalized from the bottom-left, so the origin is topLeft.x with
			// bottomRight.y; topLeft must sit left of and above bottomRight.
			Rect rect = new Rect( tl.x / Screen.width,
								br.y / Screen.height,
								(br.x - tl.x) / Screen.width,
								(tl.y - br.y) / Screen.height);
		
			// For example, a viewport half the screen high with fullSize 1 gets size 0.5.
			float size = fullSize * rect.height;
		
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
