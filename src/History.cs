using UnityEngine;

public class History : MonoBehaviour {
	void OnClick () {
		switch (transform.name) {
		case "back":
			if(TouchControl.historyNo <= 1)
				return;
			
			TouchControl.historyNo--;
			
			TouchControl.Acupuncture = TouchControl.History[TouchControl.historyNo-1];
			TouchControl.zoom_in = true;
			break;
		case "next":
			if(TouchControl.historyNo >= TouchControl.History.Count)
				return;
			
			TouchControl.historyNo++;
			
			TouchControl.Acupuncture = TouchControl.History[TouchControl.historyNo-1];
			TouchControl.zoom_in = true;
			break;
		default:
			break;
		}		
	}
}
