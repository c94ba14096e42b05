using UnityEngine;

public class History : MonoBehaviour {
	void OnClick () {
		switch (transform.name) {
		case "back":
			if(TouchControl.historyNo <= 1)
				return;
			
			TouchControl.historyNo--;
			
			TouchControl.Acupuncture = TouchControl.History[TouchControl.historyNo-1];
			TouchControl.Acupuncture2 = OtherSide(TouchControl.Acupuncture);
			TouchControl.zoom_in = true;
			break;
		case "next":
			if(TouchControl.historyNo >= TouchControl.History.Count)
				return;
			
			TouchControl.historyNo++;
			
			TouchControl.Acupuncture = TouchControl.History[TouchControl.historyNo-1];
			TouchControl.Acupuncture2 = OtherSide(TouchControl.Acupuncture);
			TouchControl.zoom_in = true;
			break;
		default:
			break;
		}		
	}
	
	// R_ and L_ name the two sides of a point; a midline point (GV, CV) is its own other side.
	static string OtherSide (string point) {
		return point.StartsWith("R_") ? "L" + point.Substring(1) : point.StartsWith("L_") ? "R" + point.Substring(1) : point;
	}
}
