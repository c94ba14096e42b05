using UnityEngine;

public class History : MonoBehaviour {
	void OnClick () {
		switch (transform.name) {
		case "back":
			if(TouchControl.historyNo <0)
				return;
			
			TouchControl.historyNo--;
			
			TouchControl.Acupuncture = TouchControl.History[TouchControl.historyNo-1];
			TouchControl.zoom_in = true;
			break;
		case "next":
			// Compares with the list capacity, not its count.
			if(TouchControl.historyNo > TouchControl.History.Capacity)
				return;
			
			TouchControl.historyNo++;
			
			TouchControl.Acupuncture = TouchControl.History[TouchControl.historyNo];
			TouchControl.zoom_in = true;
			break;
		default:
			break;
		}		
	}
}
