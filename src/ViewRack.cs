using UnityEngine;

public class ViewRack : MonoBehaviour {
	public static Vector3 rackPos;
	public static bool rackCheck;
	public static float rack_Distance;
	
	public static bool rackPathCheck;

	void OnClick () {
		// Only "LU" sets a camera target; any other spot name leaves the previous values as they
		// were.
		switch(BtnControl.spot_name){
		case "LU" :
			rackPos = new Vector3(0.3f, 0.85f, 3);
			rack_Distance = 25f;
			rackCheck = true;
			rackPathCheck = true;
			break;
		}
	
	}
}
