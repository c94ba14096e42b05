/*
 * Connects to Android in-app billing through the AndroidInAppPurchaseManager singleton, unlocks
 * content for bought or already owned product IDs, and drives a yes/no purchase dialog. init
 * registers listeners and loads the store once per process. When billing setup succeeds, product
 * details are requested; when they arrive, each owned product is re-applied and isInited becomes
 * true. Unlocking sets a TouchControl flag, writes a PlayerPrefs marker and activates that
 * product's GameObjects. All state is static, so every dialog instance shares it.
 */
using UnityEngine;


using UnionAssets.FLE;

public class PurchaseConfirm : MonoBehaviour {

	public static GameObject KHTap;


	private static bool _isInited = false;
	/// <summary>
	/// Guards init so listeners are registered and the store is loaded only once, even though every
	/// instance's Awake calls init.
	/// </summary>
	private static bool ListnersAdded = false;

	/// <summary>
	/// Read by OnClick as the SKU to buy when the Yes button is pressed.
	/// </summary>
	public static string PurchaseItemName = null;


	void Awake()
	{
		init ();

	}


	public static void init() {

		if(ListnersAdded) {
			return;
		}

		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseManager.ON_PRODUCT_PURCHASED, OnProductPurchased);

		SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseManager.ON_BILLING_SETUP_FINISHED, OnBillingConnected);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();

		ListnersAdded = true;
	}

	public static void purchase(string SKU) {
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase (SKU);
	}


	public static bool isInited {
		get { return _isInited; }
	}

	/// <summary>
	/// Runs for every purchase result. On success the SKU is unlocked and KHTap is shown. The
	/// response and message are logged in either case.
	/// </summary>
	public static void OnProductPurchased(CEvent e) {
		BillingResult result = e.data as BillingResult;

		if(result.isSuccess) {
			OnProcessingPurchasedProduct(result.purchase);

		} else {

		}
		Debug.Log("Purchased Responce: " + result.response.ToString()  + " " + result.message);
	}

	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {

		PurchaseContent(purchase.SKU);
		KHTap.SetActive (true);
	}

	/// <summary>
	/// One-shot handler that removes itself before acting. On success it requests product details
	/// and subscribes to their completion event.
	/// </summary>
	private static void OnBillingConnected(CEvent e) {
		BillingResult result = e.data as BillingResult;
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener(AndroidInAppPurchaseManager.ON_BILLING_SETUP_FINISHED, OnBillingConnected);

		if(result.isSuccess) {
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener(AndroidInAppPurchaseManager.ON_RETRIEVE_PRODUC_FINISHED, OnRetrieveProductsFinised);
		}

		Debug.Log("Connection Responce: " + result.response.ToString()  + " " + result.message);
	}

	/// <summary>
	/// Also one-shot. isInited turns true only after stored purchases have been re-applied by
	/// UpdateStoreData; on failure it stays false.
	/// </summary>
	private static void OnRetrieveProductsFinised(CEvent e) {
		BillingResult result = e.data as BillingResult;
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener(AndroidInAppPurchaseManager.ON_RETRIEVE_PRODUC_FINISHED, OnRetrieveProductsFinised);


		if(result.isSuccess) {
			UpdateStoreData();
			_isInited = true;
		} else {

		}

	}

	/// <summary>
	/// Walks the loaded inventory and unlocks each product it reports as purchased, so owned
	/// content becomes active again once the store has loaded.
	/// </summary>
	public static void UpdateStoreData() {
		foreach(GoogleProductTemplate tpl in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products) {
			Debug.Log("Loaded product: " + tpl.title);
			if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(tpl.SKU)) {
				PurchaseContent(tpl.SKU);

			}
		}
	}

	/// <summary>
	/// Maps each of the twelve known SKUs to a TouchControl flag and object array. An unknown SKU
	/// matches no case, and nothing is unlocked.
	/// </summary>
	private static void PurchaseContent(string PurchaseContentName){
		switch(PurchaseContentName){

		case "meridian.st":
			TouchControl.PurchaseProduct1 = true;
			KyungRackActive (PurchaseContentName, TouchControl.STObjs);
			break;
		case "meridian.sp":
			TouchControl.PurchaseProduct2 = true;
			KyungRackActive (PurchaseContentName, TouchControl.SPObjs);
			break;
		case "meridian.ht":
			TouchControl.PurchaseProduct3 = true;
			KyungRackActive (PurchaseContentName, TouchControl.HTObjs);
			break;
		case "meridian.si":
			TouchControl.PurchaseProduct4 = true;
			KyungRackActive (PurchaseContentName, TouchControl.SIObjs);
			break;
		case "meridian.bl":
			TouchControl.PurchaseProduct5 = true;
			KyungRackActive (PurchaseContentName, TouchControl.BLObjs);
			break;
		case "meridian.ki":
			TouchControl.PurchaseProduct6 = true;
			KyungRackActive (PurchaseContentName, TouchControl.KIObjs);
			break;
		case "meridian.pc":
			TouchControl.PurchaseProduct7 = true;
			KyungRackActive (PurchaseContentName, TouchControl.PCObjs);
			break;
		case "meridian.te":
			TouchControl.PurchaseProduct8 = true;
			KyungRackActive (PurchaseContentName, TouchControl.TEObjs);
			break;
		case "meridian.gb":
			TouchControl.PurchaseProduct9 = true;
			KyungRackActive (PurchaseContentName, TouchControl.GBObjs);
			break;
		case "meridian.lr":
			TouchControl.PurchaseProduct10 = true;
			KyungRackActive (PurchaseContentName, TouchControl.LRObjs);
			break;
		case "meridian.gv":
			TouchControl.PurchaseProduct11 = true;
			KyungRackActive (PurchaseContentName, TouchControl.GVObjs);
			break;
		case "meridian.cv":
			TouchControl.PurchaseProduct12 = true;
			KyungRackActive (PurchaseContentName, TouchControl.CVObjs);
			break;

		}
	}

	/// <summary>
	/// Stores the fixed value "purchasecomplete" under the SKU as the PlayerPrefs key, then
	/// activates every object in the given array.
	/// </summary>
	private static void KyungRackActive(string PurchasedContentName, GameObject[] KyungRackObjects){
		PlayerPrefs.SetString (PurchasedContentName, "purchasecomplete");

		foreach(GameObject gs in KyungRackObjects){
			gs.SetActive (true);
		}
	}




	/// <summary>
	/// Escape, which Unity also reports for the Android back key, hides the dialog's parent object.
	/// </summary>
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
			gameObject.transform.parent.gameObject.SetActive (false);
		}


	}

	/// <summary>
	/// The same script serves both buttons, and the GameObject name selects the behaviour. Yes
	/// starts the purchase for PurchaseItemName and hides the dialog; the result arrives later
	/// through OnProductPurchased. No only hides the dialog.
	/// </summary>
	void OnClick(){
		if (transform.name == "Yes_Button") {
			purchase (PurchaseItemName);
			gameObject.transform.parent.gameObject.SetActive (false);
		}
		if (transform.name == "No_Button") {
			gameObject.transform.parent.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Opens a fixed store page through the platform's URL handler, as does JessiLink below.
	/// </summary>
	public void JamesLink(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ralvilor.themeridian");
	}
	public void JessiLink(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.renroro.themeridianinside");
	}

	

}
