using UnityEngine;

public class BtnControl : MonoBehaviour {

	public GameObject KyungHyul;

	/// <summary>
	/// Static, so the last clicked button's code ("LU" to "CV") is shared by every instance and
	/// readable from other classes.
	/// </summary>
	public static string spot_name;
	/// <summary>
	/// Side prefix: "R_" for the first twelve buttons, empty for KyungRackBtn13 and KyungRackBtn14.
	/// </summary>
	public static string spot_side;

	public GameObject PurchasePopup;//구매 팝업창

	public GameObject QuitPopup;//종료팝업창

	/// <summary>
	/// Loaded anew by each BtnClick for the current language; OnPurchasePopup splits it by newline.
	/// </summary>
	TextAsset asset;


	/// <summary>
	/// Hands the item name and the KyungHyul panel to PurchaseConfirm's static fields, then shows
	/// the popup with description line ItemNo, so ItemNo 1 shows the second line. It also hides the
	/// first active object tagged Substance and the active object named CloseBtn, when present.
	/// </summary>
	void OnPurchasePopup(string ItemName, int ItemNo){
		PurchaseConfirm.PurchaseItemName = ItemName;
		PurchaseConfirm.KHTap = KyungHyul;

		PurchasePopup.SetActive (true);
		PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel>().text = asset.text.Split('\n') [ItemNo];

		if(GameObject.FindWithTag("Substance")){//실제이미지 비활성화
			GameObject.FindWithTag("Substance").SetActive (false);
		}
		
		if(GameObject.Find("CloseBtn")){//닫기 버튼 비활성화
			GameObject.Find("CloseBtn").SetActive (false);
		}
	}
	

	public void BtnClick () {
		//검색팝업 일토
		QuitPopup.SetActive (false);

		//컨텐츠 설명창 일토
		asset = (TextAsset)Resources.Load ("InAppInfo_"+MenuBtnControl.LanguageOption);
		PurchasePopup.transform.FindChild ("notice").GetComponent<UILabel>().text = asset.text.Split('\n') [0];

		PurchasePopup.SetActive (false);//구매팝업도 일토
		
		//오른쪽버튼(KyungRackBtn01~14) 1차탭
		switch (transform.name) {
		case "KyungRackBtn01":
			spot_name = "LU";
			spot_side = "R_";
			AcuSelect (true);
			if(PurchasePopup)
				PurchasePopup.SetActive (false);
			break;
			
		case "KyungRackBtn02":
			spot_name = "LI";
			spot_side = "R_";
			AcuSelect (true);
			if(PurchasePopup)
				PurchasePopup.SetActive (false);
			break;
			
		case "KyungRackBtn03":
			spot_name = "ST";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct1)
				OnPurchasePopup("meridian.st",1);
			
			AcuSelect(TouchControl.PurchaseProduct1);
			PanelScrollReset (); //패널 스크롤뷰 초기화
			break;
			
		case "KyungRackBtn04":
			spot_name = "SP";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct2)
				OnPurchasePopup("meridian.sp",2);
			
			AcuSelect(TouchControl.PurchaseProduct2);
			break;
			
		case "KyungRackBtn05":
			spot_name = "HT";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct3)
				OnPurchasePopup("meridian.ht",3);
			
			AcuSelect(TouchControl.PurchaseProduct3);
			break;
			
		case "KyungRackBtn06":
			spot_name = "SI";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct4)
				OnPurchasePopup("meridian.si",4);
			
			AcuSelect(TouchControl.PurchaseProduct4);
			break;
			
		case "KyungRackBtn07":
			spot_name = "BL";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct5)
				OnPurchasePopup("meridian.bl",5);
			
			AcuSelect(TouchControl.PurchaseProduct5);
			PanelScrollReset();
			break;
			
		case "KyungRackBtn08":
			spot_name = "KI";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct6)
				OnPurchasePopup("meridian.ki",6);
			
			AcuSelect(TouchControl.PurchaseProduct6);
			PanelScrollReset();
			break;
			
		case "KyungRackBtn09":
			spot_name = "PC";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct7)
				OnPurchasePopup("meridian.pc",7);
			
			AcuSelect(TouchControl.PurchaseProduct7);
			break;
			
		case "KyungRackBtn10":
			spot_name = "TE";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct8)
				OnPurchasePopup("meridian.te",8);
			
			AcuSelect(TouchControl.PurchaseProduct8);
			break;
			
		case "KyungRackBtn11":
			spot_name = "GB";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct9)
				OnPurchasePopup("meridian.gb",9);
			
			AcuSelect(TouchControl.PurchaseProduct9);
			PanelScrollReset();
			break;
			
		case "KyungRackBtn12":
			spot_name = "LR";
			spot_side = "R_";
			if(!TouchControl.PurchaseProduct10)
				OnPurchasePopup("meridian.lr",10);
			
			AcuSelect(TouchControl.PurchaseProduct10);
			break;
			
		case "KyungRackBtn13":
			spot_name = "GV";
			spot_side = string.Empty;
			if(!TouchControl.PurchaseProduct11)
				OnPurchasePopup("meridian.gv",11);
			
			AcuSelect(TouchControl.PurchaseProduct11);
			PanelScrollReset();
			break;
			
		case "KyungRackBtn14":
			spot_name = "CV";
			spot_side = string.Empty;
			if(!TouchControl.PurchaseProduct12)
				OnPurchasePopup("meridian.cv",12);
			
			AcuSelect(TouchControl.PurchaseProduct12);
			break;

		default:
			break;
		}
	}


	//경혈 버튼 이미지 바꿈 온 : off
	void AcuSelect(bool PurchaseCheck){
		//다른 버튼은 전부 off로
		resetBtn ();
		
		resetTab ();
		
		// If this button carries the KyungRackBtn tag, resetBtn has just renamed its sprite to
		// prefix_off_language, so name[2] is the language: "a_off_kor" becomes "a_on_kor".
		UISprite bg =  transform.FindChild ("Background").GetComponent<UISprite>();
		string[] name = bg.spriteName.Split ('_');
		bg.spriteName = name [0] + "_on_" + name [2];
		
			//구매를 하지 않은 상태면 경혈탭 활성화 불가능
			if (!PurchaseCheck) {
				// Without the purchase the button stays highlighted but KyungHyul is not
				// activated; the tab was already hidden by resetTab.
				return;
			}
			
			KyungHyul.SetActive (true);
			
			// KyungHyul is activated first because tag searches return only active objects, so any
			// tagged effect buttons inside it can be found and set to off in the current language.
			GameObject [] BtnAll = GameObject.FindGameObjectsWithTag ("KREffBtn");
			
			foreach (GameObject Btn in BtnAll) {
				UISprite onBtn =  Btn.transform.FindChild ("Background").GetComponent<UISprite>();
				string[] onName = onBtn.spriteName.Split ('_');
				onBtn.spriteName = onName [0] + "_" + onName [1] + "_off_" + MenuBtnControl.LanguageOption;
			}
	}
	/// <summary>
	/// Sets every active KyungRackBtn sprite to its first part plus _off_ plus the language, e.g.
	/// "a_on_eng" to "a_off_eng".
	/// </summary>
	void resetBtn(){
		GameObject [] BtnAll = GameObject.FindGameObjectsWithTag ("KyungRackBtn");
		
		foreach (GameObject Btn in BtnAll) {
			UISprite sprite =  Btn.transform.FindChild ("Background").GetComponent<UISprite>();
			string[] name = sprite.spriteName.Split ('_');
			sprite.spriteName = name [0] + "_off_" + MenuBtnControl.LanguageOption;
		}
	}
	/// <summary>
	/// Hides one active KyungRackTab object; if none is found the lookup yields null and nothing
	/// happens.
	/// </summary>
	void resetTab(){
		GameObject _RightTab = GameObject.FindGameObjectWithTag ("KyungRackTab");
		
		if (_RightTab) {
			_RightTab.SetActive (false);
		}
	}
	
	/// <summary>
	/// Scrolls the DragPanel's UIScrollView back to its start; only buttons 03, 07, 08, 11 and 13
	/// call this.
	/// </summary>
	void PanelScrollReset(){
		GameObject _Panel = GameObject.FindGameObjectWithTag ("DragPanel");
		
		if (!_Panel) {
			return;
		}
		
		_Panel.GetComponent<UIScrollView> ().ResetPosition ();
	}
}
