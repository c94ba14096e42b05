/*
 * Handles the top menu buttons, with behavior picked by this object's name: TouchLock toggles a
 * speed value in TouchControl, Home sets the static ResetCamera flag and hides the content popup
 * and its close button, and Language switches the static LanguageOption between "kor" and "eng". A
 * language switch rewrites the trailing language part of tagged button sprites and reloads the
 * InAppInfo text asset to refresh the quit text and the purchase popup. LanguageOption is read by
 * BtnControl and KyungRackActive whenever they build sprite or asset names.
 */
using UnityEngine;

public class MenuBtnControl : MonoBehaviour {
	
	//지구본
	public static bool ResetCamera;
	TextAsset asset;
	string InfoText;
	
	/// <summary>
	/// True while the lock is off; TouchLockBtn flips it together with the sprite and the speed.
	/// </summary>
	bool _TouchLockBtnOn = true;
	
	//언어
	public static string LanguageOption = "kor";

	//컨텐츠 닫기 버튼
	public GameObject ContentsPopup;
	public GameObject CloseButton;

	//경혈 확인 팝업창 내용 교체를 위한 부분
	public GameObject Quittxt;
	public GameObject PurchasePopup;//구매 팝업창

	UISprite slsp;

	void Start () {
	}
	
	/// <summary>
	/// Any object name other than the three shown does nothing.
	/// </summary>
	void OnClick () {
		switch (transform.name) {
		case "TouchLock":
			TouchLockBtn();
			break;
		case "Home":
			ResetCamera = true;
			ResetContents();
			break;
		case "Language":
			LanguageChangeBtn();
			break;
		default :
			break;
		}
	}

	/// <summary>
	/// Only the Home button swaps its Background sprite on hover, between home_on and home_off.
	/// </summary>
	void OnHover(bool isOver){
		if (transform.name != "Home") {
			return;
		}

		UISprite sprite = transform.FindChild ("Background").GetComponent<UISprite>();
		if (isOver) {
			sprite.spriteName = "home_on";
		} else if( !isOver) {
			sprite.spriteName = "home_off";
		}
	}

	//닫기 : 컨텐츠 종료후, 선택하느라 돌렸던 캐릭터 정위치 시킴
	void ResetContents() {
		//오브젝트를 담고 있는 태그가 없으니 팝업을 끈다.
		ContentsPopup.SetActive (false);
		
		//컨텐츠 닫기버튼을 끈다.
		CloseButton.SetActive (false);
	}

	/// <summary>
	/// Flips kor to eng and back; the sprite keeps its first part, so "lang_kor" becomes
	/// "lang_eng". A LanguageOption other than these two leaves everything unchanged.
	/// </summary>
	void LanguageChangeBtn(){
		UISprite langBtn =  transform.FindChild ("Background").GetComponent<UISprite>();
		string[] name = langBtn.spriteName.Split ('_');

		if (LanguageOption == "kor") {
			LanguageOption = "eng";
			langBtn.spriteName = name[0] + "_" + LanguageOption;

			LanguageChange();
		} else if (LanguageOption == "eng") {
			LanguageOption = "kor";
			langBtn.spriteName = name[0] + "_" + LanguageOption;

			LanguageChange();
		}
	}

	/// <summary>
	/// Each tagged group keeps its first parts and replaces the last: a KyungRackBtn sprite keeps
	/// two parts, so "a_off_kor" turns into "a_off_eng", while KyungHyulBtn and KREffBtn sprites
	/// keep three. Only active objects are found by these tag searches.
	/// </summary>
	void LanguageChange(){// 언어 체인지
		//오른쪽 버튼(KyungRackBtn01~14) 텍스쳐 변경
		GameObject [] RightBtn = GameObject.FindGameObjectsWithTag ("KyungRackBtn");
		
		foreach (GameObject Btn in RightBtn) {
			UISprite right =  Btn.transform.FindChild ("Background").GetComponent<UISprite>();
			string[] name = right.spriteName.Split ('_');
			right.spriteName = name [0] + "_" + name[1] + "_" + LanguageOption;
		}
		
		//KyungHyul버튼(경혈버튼) 이미지 변경
		GameObject [] HyulBtn = GameObject.FindGameObjectsWithTag ("KyungHyulBtn");
		
		foreach (GameObject Btn in HyulBtn) {
			UISprite HyulBtnImg =  Btn.transform.FindChild ("Background").GetComponent<UISprite>();
			string[] HyulImgName = HyulBtnImg.spriteName.Split ('_');
			HyulBtnImg.spriteName = HyulImgName [0] + "_"  + HyulImgName[1] + "_"
									+ HyulImgName[2] + "_" + LanguageOption;
		}

		//KyungRackEff효과(경혈 효과)버튼 이미지 변경
		GameObject [] KREffBtnAll = GameObject.FindGameObjectsWithTag ("KREffBtn");
		
		foreach (GameObject Btn in KREffBtnAll) {
			UISprite Effbtn =  Btn.transform.FindChild ("Background").GetComponent<UISprite>();
			string[] EffName = Effbtn.spriteName.Split ('_');
			Effbtn.spriteName = EffName [0] + "_" + EffName[1] + "_" + EffName[2] + "_" + LanguageOption;
		}

		// The title uses a UISprite on the Substance object itself; if none is active it is
		// skipped.
		GameObject title = GameObject.FindGameObjectWithTag ("Substance");

		if (title) {
			//경혈 메인 타이틀 이미지 변경
			UISprite Title =  title.GetComponent<UISprite>();
			string[] name = Title.spriteName.Split ('_');
			Title.spriteName = name [0] + "_" + name[1] + "_" + LanguageOption;
		}

		asset = (TextAsset)Resources.Load ("InAppInfo_"+LanguageOption);
		Quittxt.transform.FindChild("Label").GetComponent<UILabel>().text = asset.text.Split('\n')[13];
		
		PurchasePopup.transform.FindChild ("notice").GetComponent<UILabel>().text = asset.text.Split('\n')[0];
		
		
		switch (PurchaseConfirm.PurchaseItemName) {

		case "meridian.st":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [1]; 
			break;

		case "meridian.sp":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [2]; 
			break;

		case "meridian.ht":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [3]; 
			break;

		case "meridian.si":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [4]; 
			break;

		case "meridian.bl":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [5]; 
			break;


		case "meridian.ki":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [6]; 
			break;

		case "meridian.pc":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [7]; 
			break;

		case "meridian.te":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [8]; 
			break;

		case "meridian.gb":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [9]; 
			break;

		case "meridian.lr":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [10]; 
			break;


		case "meridian.gv":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [11]; 
			break;

		case "meridian.cv":
			PurchasePopup.transform.FindChild ("infotext").GetComponent<UILabel> ().text = asset.text.Split ('\n') [12]; 
			break;
		default :
			break;

		}
	}

	/// <summary>
	/// The first click writes 0 to TouchControl._LockSpeed and shows the _on sprite; the next
	/// writes 1 and shows _off.
	/// </summary>
	void TouchLockBtn(){
		UISprite bg =  transform.FindChild ("Background").GetComponent<UISprite>();
		string[] name = bg.spriteName.Split('_');
		
		if(_TouchLockBtnOn){
			bg.spriteName = name[0] + "_on";
			TouchControl._LockSpeed = 0.0f;
			_TouchLockBtnOn = false;
		} else if(!_TouchLockBtnOn){
			bg.spriteName = name[0] + "_off";
			TouchControl._LockSpeed = 1.0f;
			_TouchLockBtnOn = true;
		}
	}
}
