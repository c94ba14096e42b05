using System;
using System.Collections.Generic;
using UnityEngine;

public class TouchControl : MonoBehaviour
{
    public bool IABCheck;
	public Transform model;
	public Transform CameraTarget;
	public Transform OrbitObj;
	public Transform CameraOrbit;

	float Camera_distance
	{
		get {
			return camera_distance;
		}
		set {
			camera_distance = Mathf.Clamp(value, MaxZoom, 45);
		}
	}

	public float xSpeed = 2.5f;
	public float ySpeed = 1.2f;
	public float yMinLimit = -100f;
	public float yMaxLimit = 100f;
	
	public static Vector3 distance = new Vector3(0, 0.4f, -3f);
	public static float x = 0.0f;
	public static float y = 0.0f;
    public float z = 0.0f;

    Quaternion rotation;
    Vector3 position;
	Vector3 MovePosition;

    bool EscapesCamera;
    LayerMask layermask = ~256;
	RaycastHit hit;
	float camera_distance = 45;

    public static bool zoom_in = false;
	public float MaxZoom;
	bool MoveAllow = false;
	public static float _LockSpeed = 1f;
	public static string Acupuncture;
	public static string Acupuncture2;
	public static bool spot_selected = false;
	public GameObject ContentsPopup;
	public GameObject CloseButton;
	public GameObject QuitButton;
    public GameObject InAppController;

	public static GameObject[] STObjs;
	public static GameObject[] SPObjs;
	public static GameObject[] HTObjs;
	public static GameObject[] SIObjs;
	public static GameObject[] BLObjs;
	public static GameObject[] KIObjs;
	public static GameObject[] PCObjs;
	public static GameObject[] TEObjs;
	public static GameObject[] GBObjs;
	public static GameObject[] LRObjs;
	public static GameObject[] GVObjs;
	public static GameObject[] CVObjs;

	public static float nextTapTime;
	float nextDragTime;
	Vector3 Move;
	float nextTwoFingerDrag;
	float Pinch;

	public static List<string> History = new List<string>();
	public static int historyNo = 0;

	private Vector3 ResetPositionValue;

	private GameObject tPos;  
	private GameObject tPos2;  
	private GameObject tCollider;  
	private GameObject tCollider2;  
	private GameObject tempTargetCollider; 
	private GameObject tempTargetCollider2;
    public Transform TwinkleLeft;                     // 빛 센서 사용에서 사용하던 감응등 
	public Transform TwinkleRight;                    // 빛 센서 사용에서 사용하던 감응등 
	
	private string KRname;	
	private string tempKRname;
	private Transform TempEffBtn;                                        // 임시값으로 선택된 혈자리

	//제품 구매값
	public static bool PurchaseProduct1;
	public static bool PurchaseProduct2;
	public static bool PurchaseProduct3;
	public static bool PurchaseProduct4;
	public static bool PurchaseProduct5;
	public static bool PurchaseProduct6;
	public static bool PurchaseProduct7;
	public static bool PurchaseProduct8;
	public static bool PurchaseProduct9;
	public static bool PurchaseProduct10;
	public static bool PurchaseProduct11;
	public static bool PurchaseProduct12;

    UISprite Uislsp;
    GameObject obj;

    void Awake(){
        if(IABCheck){                                                                                                                               
        	PurchaseConfirm.init(); // 스토어에 제품이 등록된 제품인지 초기화

			STObjs = GameObject.FindGameObjectsWithTag("ST");
			SPObjs = GameObject.FindGameObjectsWithTag("SP");
			HTObjs = GameObject.FindGameObjectsWithTag("HT");
			SIObjs = GameObject.FindGameObjectsWithTag("SI");
			BLObjs = GameObject.FindGameObjectsWithTag("BL");
			KIObjs = GameObject.FindGameObjectsWithTag("KI");
			PCObjs = GameObject.FindGameObjectsWithTag("PC");
			TEObjs = GameObject.FindGameObjectsWithTag("TE");
			GBObjs = GameObject.FindGameObjectsWithTag("GB");
			LRObjs = GameObject.FindGameObjectsWithTag("LR");
			GVObjs = GameObject.FindGameObjectsWithTag("GV");
			CVObjs = GameObject.FindGameObjectsWithTag("CV");

			// 제품 구매 확인, 없을 시 혈자리 꺼짐
			if(PlayerPrefs.GetString("meridian.st") != "purchasecomplete")    { foreach(GameObject go in STObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.st") == "purchasecomplete")  { PurchaseProduct1 = true; }

			if(PlayerPrefs.GetString("meridian.sp") != "purchasecomplete")    { foreach(GameObject go in SPObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.sp") == "purchasecomplete")  { PurchaseProduct2 = true; }

			if(PlayerPrefs.GetString("meridian.ht") != "purchasecomplete")    { foreach(GameObject go in HTObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.ht") == "purchasecomplete")  { PurchaseProduct3 = true; }

			if(PlayerPrefs.GetString("meridian.si") != "purchasecomplete")    { foreach(GameObject go in SIObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.si") == "purchasecomplete")  { PurchaseProduct4 = true; }

			if(PlayerPrefs.GetString("meridian.bl") != "purchasecomplete")    { foreach(GameObject go in BLObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.bl") == "purchasecomplete")  { PurchaseProduct5 = true; }

			if(PlayerPrefs.GetString("meridian.ki") != "purchasecomplete")    { foreach(GameObject go in KIObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.ki") == "purchasecomplete")  { PurchaseProduct6 = true; }

			if(PlayerPrefs.GetString("meridian.pc") != "purchasecomplete")    { foreach(GameObject go in PCObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.pc") == "purchasecomplete")  { PurchaseProduct7 = true; }

			if(PlayerPrefs.GetString("meridian.te") != "purchasecomplete")    { foreach(GameObject go in TEObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.te") == "purchasecomplete")  { PurchaseProduct8 = true; }

			if(PlayerPrefs.GetString("meridian.gb") != "purchasecomplete")    { foreach(GameObject go in GBObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.gb") == "purchasecomplete")  { PurchaseProduct9 = true; }

			if(PlayerPrefs.GetString("meridian.lr") != "purchasecomplete")    { foreach(GameObject go in LRObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.lr") == "purchasecomplete")  { PurchaseProduct10 = true; }

			if(PlayerPrefs.GetString("meridian.gv") != "purchasecomplete")    { foreach(GameObject go in GVObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.gv") == "purchasecomplete")  { PurchaseProduct11 = true; }

			if(PlayerPrefs.GetString("meridian.cv") != "purchasecomplete")    { foreach(GameObject go in CVObjs) { go.SetActive(false); } }
			else if(PlayerPrefs.GetString("meridian.cv") == "purchasecomplete")  { PurchaseProduct12 = true; }
         }else if(!IABCheck){
            PurchaseProduct1 = true;
            PurchaseProduct2 = true;
            PurchaseProduct3 = true;
            PurchaseProduct4 = true;
            PurchaseProduct5 = true;
            PurchaseProduct6 = true;
            PurchaseProduct7 = true;
            PurchaseProduct8 = true;
            PurchaseProduct9 = true;
            PurchaseProduct10 = true;
            PurchaseProduct11 = true;
            PurchaseProduct12 = true;
         }
    }
 
    void Start()
    {
    	Camera_distance = 20;

        distance = new Vector3(0, 0.4f, -3);

	    if (rigidbody){rigidbody.freezeRotation = true;}

        MovePosition = Vector3.zero;
        x = 180;  y = 0; z = 0;
        rotation = Quaternion.Euler(y, x, z);
    }

    void OnTap(TapGesture gesture){
        if (Time.time < nextTapTime){ return; }
        if (!gesture.Selection){ return; }
        
        Ray ray = Camera.allCameras[1].ScreenPointToRay(gesture.Position);
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity)){ return; }
        
        Ray ray2 = Camera.allCameras[0].ScreenPointToRay(gesture.Position);
        if (Physics.Raycast(ray2, out hit, float.PositiveInfinity, layermask)){ 
        	if(hit.transform.tag == "Body"){ return; }
            Acupuncture = hit.transform.name;        //선택한 혈자리 이름
			// 혈자리 이름 나누기
			string[] names = Acupuncture.Split('_');
			// 혈자리 방향
			if(names[0] == "R")	{ Acupuncture2 = "L_"+names[1]+"_"+names[2]; }
			else if(names[0] == "L")	{ Acupuncture2 = "R_"+names[1]+"_"+names[2]; }
			else { Acupuncture2 = Acupuncture; }

			zoom_in = true;
			History.Add(Acupuncture);
			historyNo = History.Count;
        }

        nextTapTime = Time.time + 0.25f;   // non-tapped
        nextDragTime = Time.time + 0.25f;
    }
    
    void OnDrag(DragGesture gesture){
        if (Time.time < nextDragTime){ return; }
        
        Ray ray = Camera.allCameras[1].ScreenPointToRay(gesture.Position);
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity)){ 
			if(hit.transform.gameObject.layer == 8)	{ return; }// 해당 | 오브젝트만 충돌체
		} 

        if( Mathf.Abs(gesture.DeltaMove.x) > Mathf.Abs(gesture.DeltaMove.y) ){
            x += xSpeed * 0.001f * gesture.DeltaMove.x * _LockSpeed;
        }
        if( Mathf.Abs(gesture.DeltaMove.y) > Mathf.Abs(gesture.DeltaMove.x) ){
            y -= ySpeed * 0.001f * gesture.DeltaMove.y * _LockSpeed;
        }
        y = ClampAngle(y, yMinLimit, yMaxLimit);
    }
    
    void OnTwoFingerDrag(DragGesture gesture){
        if (Time.time < nextTwoFingerDrag){ return; }
        Ray ray = Camera.allCameras[1].ScreenPointToRay(gesture.Position);                
        if (Physics.Raycast(ray, out hit, float.PositiveInfinity)){ 
			if(hit.transform.gameObject.layer == 8)	{ return; }// 해당 | 오브젝트만 충돌체
		} 

        Move = (Vector3.right * gesture.DeltaMove.x + Vector3.up * gesture.DeltaMove.y) * 0.002f *_LockSpeed;
        MovePosition   -= Move;
        nextTapTime = Time.time + 0.25f;
        nextDragTime = Time.time + 0.25f;
        
        if( Mathf.Abs(gesture.DeltaMove.x) > Mathf.Abs(gesture.DeltaMove.y) ){
        	Pinch = gesture.DeltaMove.x;
        }else if( Mathf.Abs(gesture.DeltaMove.y) > Mathf.Abs(gesture.DeltaMove.x) ){
        	Pinch = gesture.DeltaMove.y;
        }
    }

	void OnPinch(PinchGesture gesture){
    	if( Mathf.Abs(Pinch) < 0.3f){ return; }                                        
    	
	    Camera_distance -= gesture.Delta * Time.fixedDeltaTime * 2.1f * _LockSpeed;      // 확대 축소
	    nextDragTime = Time.time + 0.25f;
	    nextTapTime = Time.time + 0.25f;
	    nextTwoFingerDrag = Time.time + 0.25f;
    }
    
    void Update(){
        CameraZoom();
        ResetView();			// 카메라 리셋
        #if UNITY_ANDROID
        	if (Input.GetKeyDown (KeyCode.Escape)){
				QuitButton.SetActive(true);
			}
		#endif
        
    }

	void LateUpdate()
    {
        if (!CameraTarget){
            return;
        }
 
	    ResetPositionValue = OrbitObj.transform.position - CameraOrbit.transform.position;
        if (Input.touchCount < 1) {
            if ( Mathf.Abs(ResetPositionValue.x) > 1.9f || Mathf.Abs(ResetPositionValue.y) > 1.9f || Mathf.Abs(ResetPositionValue.z) > 1.9f) { // 리셋시 z값이 다른 적과 충돌
	        	EscapesCamera = true;
	        }else if ( Mathf.Abs(ResetPositionValue.x) < 1.9f &&  Mathf.Abs(ResetPositionValue.y) < 1.9f &&  Mathf.Abs(ResetPositionValue.z) < 1.9f) { // 리셋시 z값이 다른 적과 충돌
	        	EscapesCamera = false;
	        }
		}
	        
	    if (EscapesCamera) {
	    	MovePosition = Vector3.zero;
	        CameraOrbit.transform.position = position;
		}else if(EscapesCamera == false) {	        	
	        rotation = Quaternion.Euler(y, x, z);
	        OrbitObj.transform.rotation = rotation;
	        CameraOrbit.transform.rotation = rotation;

	        position = rotation * distance + CameraTarget.position;
	        OrbitObj.transform.position = position;
	        CameraOrbit.transform.position = position + rotation * MovePosition;

		}
    }
    
    void ResetView(){		// 카메라 리셋
		if(MenuBtnControl.ResetCamera){
			Start();
			MenuBtnControl.ResetCamera = false;
		}
    }
	
	void CameraZoom(){								// 줌인
		Camera.main.fieldOfView = Camera_distance;
		if(zoom_in){
			if (tPos){					// 이전 클릭한 혈자리에 있는 negative마다 collider를 다시 켜준다.
            	tempTargetCollider = tCollider;
				tempTargetCollider2 = tCollider2;
				tempTargetCollider.collider.enabled = true;
				tempTargetCollider2.collider.enabled = true;
				tempKRname = KRname;
			}

			// child 밑에 있는 오브젝트를 찾아서 tPos에 넣어준다
			tPos = GameObject.Find("model/KyungHyulKyungRack/"+Acupuncture);
			tCollider = GameObject.Find("model/Collider_KyungHyul/"+Acupuncture);
			TwinkleLeft.localPosition = tPos.transform.position;		// (빛센서)화살표구 생성
			TwinkleLeft.renderer.material.mainTexture = tPos.renderer.material.mainTexture;

			// 꺼진 혈에 마우스 가져갈 시 선택 못하게
			tPos2 = GameObject.Find("model/KyungHyulKyungRack/"+Acupuncture2);
			tCollider2 = GameObject.Find("model/Collider_KyungHyul/"+Acupuncture2);
			TwinkleRight.localPosition = tPos2.transform.position;		// (빛센서)화살표구 생성
			TwinkleRight.renderer.material.mainTexture = tPos2.renderer.material.mainTexture;

			if( Acupuncture.Split('_').Length == 3 )		// 경혈자리 문자열 Split
			{ KRname = Acupuncture.Split('_')[1]; }
			else if( Acupuncture.Split('_').Length == 2 )
			{ KRname = Acupuncture.Split('_')[0]; }
			
			resetBtn();								// 임시버튼 리셋
			SetContents();
			
            tCollider.collider.enabled = false;
			tCollider2.collider.enabled = false;

			MovePosition = Vector3.zero;
			
			distance = new Vector3(-(tCollider.transform.position.x+tCollider.GetComponent<KyungHyulPoint>().posX)
					                ,tCollider.transform.position.y+tCollider.GetComponent<KyungHyulPoint>().posY
					                ,-tCollider.GetComponent<KyungHyulPoint>().posZ);

			x = tCollider.GetComponent<KyungHyulPoint>().rotationY;
			y = tCollider.GetComponent<KyungHyulPoint>().rotationX;
			
			KREffActive();							// 임시버튼 생성 리셋
			
			zoom_in = false;
		}
		if(Camera.main.fieldOfView <= MaxZoom){ zoom_in = false; }
	}

	void KREffActive(){					// 임시버튼 리셋
		if(KRname == tempKRname)	return;
		
		GameObject actives = GameObject.Find("KyungRackEff");
		TrailRenderer[] AllTrailRenderer = actives.GetComponentsInChildren<TrailRenderer>();
		foreach(TrailRenderer go in AllTrailRenderer)	{ iTween.Stop(go.gameObject); }

		string TagName = "Tween_"+KRname;
		GameObject[] TweenObjs = GameObject.FindGameObjectsWithTag( TagName );
		foreach(GameObject go in TweenObjs)
		{
			go.GetComponent<TweenPath>().Start();
			go.GetComponent<TweenPath>().tween();
			go.GetComponent<TweenPath>().TweenOn = true;
		}

		if(TempEffBtn){
			string[] Splits = TempEffBtn.GetComponent<UISprite>().spriteName.Split('_');
			TempEffBtn.GetComponent<UISprite>().spriteName = Splits[0]+"_"+Splits[1]+"_off_"+MenuBtnControl.LanguageOption;
		}

		Transform KREffBtn = GameObject.FindGameObjectWithTag("KREffBtn").transform.FindChild("Background");
		UISprite uisp = KREffBtn.GetComponent<UISprite>();
			string[] Splits2 = uisp.spriteName.Split('_');
		uisp.spriteName = Splits2[0]+"_"+Splits2[1]+"_on_"+MenuBtnControl.LanguageOption;

		TempEffBtn = KREffBtn;
	}

	void resetBtn(){				// 임시버튼 리셋
		
		GameObject TabSpot = GameObject.FindGameObjectWithTag("KyungRackTab");
		if(TabSpot && TabSpot.name.Split('_')[1] != KRname){ TabSpot.SetActive(false); }
		
		GameObject[] AllSpots = GameObject.FindGameObjectsWithTag("KyungRackBtn");
		foreach(GameObject go in AllSpots){
			UISprite uisp = go.transform.FindChild("Background").GetComponent<UISprite>();
			string[] Splits = uisp.spriteName.Split('_');
			uisp.spriteName = Splits[0]+"_off_"+MenuBtnControl.LanguageOption;
		}
	}

	void SetContents(){     // acupuncture의 name값으로 이미지와 텍스트를 세팅
		// 경혈 배경 셋팅
        Uislsp = ContentsPopup.GetComponent<UISprite>();
        Uislsp.alpha = 1.0f;
        Resources.UnloadUnusedAssets();
		string[] names = Acupuncture.Split('_');
		if(names.Length == 3){
			ActiveKyungRackBtn( names[1], names[2] );

			obj =  Resources.Load(names[1]+"_"+names[2]) as GameObject;
    	    ContentsPopup.SetActive(true);
        	this.CloseButton.SetActive(true);
        	Uislsp.atlas = obj.GetComponent<UIAtlas>();
        	Uislsp.spriteName = names[1]+"_"+names[2]+"_"+MenuBtnControl.LanguageOption;
  		}else if( names.Length == 2 ){
			ActiveKyungRackBtn( names[0], names[1] );			

			obj =  Resources.Load(names[0]+"_"+names[1]) as GameObject;
    	    ContentsPopup.SetActive(true);
        	this.CloseButton.SetActive(true);
        	Uislsp.atlas = obj.GetComponent<UIAtlas>();
        	Uislsp.spriteName = names[0]+"_"+names[1]+"_"+MenuBtnControl.LanguageOption;
  		}
	}

	void ActiveKyungRackBtn(string name, string no){	// 버튼 활성화
		switch (name) {
			case "LU":
				GameObject KyungRackBtn_go = GameObject.Find("KyungRackBtn01");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;

			case "LI":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn02");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;
				
			case "ST":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn03");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				PanelScrollReset( no );
				break;


			case "SP":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn04");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;

			case "HT":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn05");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;

			case "SI":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn06");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;
				
			case "BL":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn07");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				PanelScrollReset( no );
				break;
				
			case "KI":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn08");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				PanelScrollReset( no );
				break;

			case "PC":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn09");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;

			case "TE":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn10");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;

			case "GB":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn11");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				PanelScrollReset( no );
				break;
			
			case "LR":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn12");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;

			case "GV":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn13");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				PanelScrollReset( no );
				break;

			case "CV":
				KyungRackBtn_go = GameObject.Find("KyungRackBtn14");
				SelectKyungRackAcitve( KyungRackBtn_go, no );
				break;
			
			default:
				break;
		}
	}

	void SelectKyungRackAcitve( GameObject SelectRT, string _no ){
		int no = Convert.ToInt32(_no);
		UISprite uisp = SelectRT.transform.FindChild("Background").GetComponent<UISprite>();
		SelectRT.GetComponent<BtnControl>().KyungHyul.SetActive(true);
		string[] Splits1;
		// 선택 활성화
		Splits1 = uisp.spriteName.Split('_');
		uisp.spriteName = Splits1[0]+"_on_"+MenuBtnControl.LanguageOption;
		// 선택 없어짐
		GameObject[] AllKyungHyulBtn = GameObject.FindGameObjectsWithTag("KyungHyulBtn");
		UISprite uisp_;
		string[] Splits2;		
		foreach(GameObject go in AllKyungHyulBtn){
			uisp_ = go.transform.FindChild("Background").GetComponent<UISprite>();
			Splits2 = uisp_.spriteName.Split('_');
			uisp_.spriteName = Splits2[0]+"_"+Splits2[1]+"_off_"+MenuBtnControl.LanguageOption;
			if( go.GetComponent<SpotNoClick>()._AcuNo == no ){ uisp_.spriteName = Splits2[0]+"_"+Splits2[1]+"_on_"+MenuBtnControl.LanguageOption; }	
		}

	}

	void PanelScrollReset( string _no ){
		int no = Convert.ToInt32(_no);
		GameObject go = GameObject.FindGameObjectWithTag("DragPanel");
		if( ( no > ( go.transform.FindChild("Grid").childCount ) - ( 13 + 2) ) ){		// 선택된 혈자리가 마지막 줄이면 
			go.GetComponent<UIScrollView>().SetDragAmount(0, 1.0f, false);
		}
		else if( no < ( 13 + 2) ) {											//선택된 혈자리가 처음 줄이면 
			go.GetComponent<UIScrollView>().SetDragAmount(0, 0.0f, false);
		}
		else {										// 그것도 아니면 중간 값 찾아서 강제로 포커스 맞춰줌
			float value = (no-15.0f) / (go.transform.FindChild("Grid").childCount-31.0f);
			go.GetComponent<UIScrollView>().SetDragAmount(0, value, false);
		}
	}
    
    static float ClampAngle(float angle, float min, float max){
        if (angle < -360F){
            angle += 360F;
		}
        if (angle > 360F){
            angle -= 360F;
		}
        return Mathf.Clamp(angle, min, max);
    }
}
