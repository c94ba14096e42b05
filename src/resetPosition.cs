/*
 * Resets the attached scroll view once at start. Then, each frame, it casts a ray forward from the
 * third camera and compares that camera's local x with the hit object's grandparent.
 */
using UnityEngine;

public class resetPosition : MonoBehaviour {
	private UIScrollView _uidragablePanel;
	
	
	// Use this for initialization
	void Start () {
		_uidragablePanel = GetComponent<UIScrollView>();
		_uidragablePanel.ResetPosition();
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		// This needs at least three cameras, and the ray follows world +z whatever the camera's
		// rotation.
		var shot = Physics.Raycast(Camera.allCameras[2].transform.position, Vector3.forward, out hit,Mathf.Infinity);
		if (shot && hit.transform.parent && hit.transform.parent.parent) {
			if (Mathf.Abs(Camera.allCameras[2].transform.localPosition.x - hit.transform.parent.parent.localPosition.x) < 1) {
			}
			if (Mathf.Abs(Camera.allCameras[2].transform.localPosition.x - hit.transform.parent.parent.localPosition.x) > 1) {
			}
			if (Input.touchCount == 0) {
			}
		}
	}
}
