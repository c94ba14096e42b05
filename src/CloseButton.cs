using UnityEngine;

public class CloseButton : MonoBehaviour {
	public GameObject ContentPopup;

	void OnClick () {
		//30ftrs : 터치한 이후 다음 터치로 넘어가기 전 딜레이 시간
		TouchControl.nextTapTime = Time.time + 0.25f;
		ContentPopup.SetActive (false);
		gameObject.SetActive (false);
	}
}
