using UnityEngine;

public class MouseOrbit : MonoBehaviour {
	
	public Transform target;
	public Transform OrbitObj;
	public Transform CameraOrbit;
	
	/// <summary>
	/// Offset from the target, rotated each drag to place the orbit.
	/// </summary>
	private Vector3 distance;
	
	private float x, y;
	
	private Quaternion rotation;
	private Vector3 position;

	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;
	
	public float yMinLimit = -100.0f;
	public float yMaxLimit = 100.0f;

	Vector3 MovePosition;

	bool EscapesCamera = false;

	public bool Ssibool =false;

	float nextDragTime = 0f;
	
	void Start () {
		var angles = transform.eulerAngles;
		this.x = angles.y;
		this.y = angles.x;
		
		distance = new Vector3 (-0.1f, 0.4f, -3f);
		
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
		
		position = new Vector3 (0.1f, 0.4f, 3f);

		MovePosition = Vector3.zero;
	}
	
	void OnDrag(DragGesture gesture) {
		// No rotation until the target exists.
		if (!target)
			return;
		
		// Waits 0.25 s after a two-finger pan so leftover single-finger motion does not also
		// rotate.
		if (Time.time < nextDragTime) {
			return;
		}

		//Don't move camera if one of the objects is somehow an acu on layer 8
		//트랜스폼의 펌스에 8 창조물 레이아웃 class가 있을 경우 실행 안함
		if ((gesture.Selection) && (gesture.Selection.layer == 8))	{
			return;
		}
		
		// Automatically selects the drags on the dominant axis
		//Math.Abs 오른수를 반환하는 함수이다. (즉, 음수를 양수로 바꿔줌)
		if (Mathf.Abs (gesture.DeltaMove.x) > Mathf.Abs (gesture.DeltaMove.y))
			this.x += xSpeed * 0.01f * gesture.DeltaMove.x;
		
		if (Mathf.Abs (gesture.DeltaMove.y) > Mathf.Abs (gesture.DeltaMove.x))
			this.y -= ySpeed * 0.01f * gesture.DeltaMove.y;
		
		// The wrap is done before the clamp, so pitch stays between -100 and 100 degrees.
		this.y = ClampAngle(this.y, yMinLimit, yMaxLimit);

		rotation = Quaternion.Euler (y, x, 0);
		position = rotation * distance + target.position;

		OrbitObj.transform.rotation = rotation;
		CameraOrbit.transform.rotation = rotation; //캐릭터를 회전시킴 위치 및 회전
	}
	
	void OnTwoFingerDrag(DragGesture gesture) {
		if (gesture.Selection && (gesture.Selection.layer == 8)) {
			return;
		}
		// Scaled by 0.002, e.g. a 100-pixel drag pans 0.2 units; subtracted so the model follows
		// the fingers.
		Move = ((Vector3.right * gesture.DeltaMove.x) + (Vector3.up * gesture.DeltaMove.y))*0.002f;
		
		MovePosition -= Move;
		nextDragTime = Time.time + 0.25f;
	}

	Vector3 Move;

	Vector3 ResetPositionValue;
	
	void LateUpdate () {
		// Disable any input until target exists
		if (!target)
			return;

		ResetPositionValue = OrbitObj.transform.position - CameraOrbit.transform.position;
		//어떤입력도 입력이 없을때 캐릭터를 기존의 치우친 부분으로 보내기 위함
		if (Input.touchCount < 1) {
			//거리로 -> 제한폭 이상으로 Character를 움직일 경우에는 카메라의 물리가 Orbit되어있어 이를 Lock한다 
			if((Mathf.Abs(ResetPositionValue.x) > 1.5f) || (Mathf.Abs(ResetPositionValue.y) > 1.5f) || (Mathf.Abs(ResetPositionValue.z) > 1.5f)){
				EscapesCamera = true;
			} else if((Mathf.Abs(ResetPositionValue.x) < 1.5f) && (Mathf.Abs(ResetPositionValue.y) < 1.5f) && (Mathf.Abs(ResetPositionValue.z) < 1.5f)){
				EscapesCamera = false;
			}
		}
		
		if (EscapesCamera) {	
			// Drops the pan and snaps the camera back to the orbit position.
			MovePosition = Vector3.zero;
			CameraOrbit.transform.position = position; //회전시킨 자세로 Reposition
			return;
		} else if (!EscapesCamera) {
			OrbitObj.transform.position = position; //카메라와 움직이는 물체가 같이 돌도록 리셋한다.
			// Pan is rotated by the orbit rotation so it moves in screen space.
			CameraOrbit.transform.position = position + (rotation * MovePosition); //회전시킨 자세로 Reposition
		}
		
		Zoom ();
	}
	
	void Zoom(){
		if (Ssibool) {	
			// Fixed pan offset used while Ssibool is set, applied after the position update, so it
			// is seen from the next frame.
			MovePosition = ((Vector3.right * -0.4688853f) + -(Vector3.up * 0.9591466f));
		}		
	}
	
	static float ClampAngle (float angle, float min, float max) {
		// A single wrap only; angles beyond ±720 are left for the clamp.
		if (angle < -360f)
			angle += 360f;
		
		if (angle > 360f)
			angle -= 360f;
		
		return Mathf.Clamp(angle, min, max);
	}
}
