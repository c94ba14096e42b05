// Stand-in for the Android in-app billing plug-in (UnionAssets.FLE events, SA_Singleton,
// AndroidInAppPurchaseManager and its result and product types), written for this project. There
// is no store here: every purchase answers unpaid, and the inventory holds only what a test's own
// call to MarkPaidForTest put there. Answers come through the events on a later frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnionAssets.FLE;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public string name;
		public object data;
	}
}

/// <summary>One object of T that lasts while scenes load.</summary>
public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;
	public static T instance
	{
		get
		{
			if (!_instance) _instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return _instance;
		}
	}
}

public class BillingResult
{
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;
	public BillingResult(int response, string message) { this.response = response; this.message = message; }
	public bool isSuccess { get { return response == 0; } }
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class GoogleProductTemplate
{
	public string SKU, title;
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
	public bool IsProductPurchased(string SKU) { return products.Any(p => p.SKU == SKU); }
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public const string ON_PRODUCT_PURCHASED = "ON_PRODUCT_PURCHASED";
	public const string ON_BILLING_SETUP_FINISHED = "ON_BILLING_SETUP_FINISHED";
	public const string ON_RETRIEVE_PRODUC_FINISHED = "ON_RETRIEVE_PRODUC_FINISHED";

	public AndroidInventory inventory = new AndroidInventory();
	List<CEvent> answers = new List<CEvent>();
	List<KeyValuePair<string, Action<CEvent>>> listeners = new List<KeyValuePair<string, Action<CEvent>>>();

	public void addEventListener(string eventName, Action<CEvent> listener)
	{
		listeners.Add(new KeyValuePair<string, Action<CEvent>>(eventName, listener));
	}
	public void removeEventListener(string eventName, Action<CEvent> listener)
	{
		listeners.Remove(new KeyValuePair<string, Action<CEvent>>(eventName, listener));
	}

	void Answer(string eventName, BillingResult result) { answers.Add(new CEvent { name = eventName, data = result }); }

	public void loadStore() { Answer(ON_BILLING_SETUP_FINISHED, new BillingResult(0, "Billing stand-in connected")); }
	public void retrieveProducDetails() { Answer(ON_RETRIEVE_PRODUC_FINISHED, new BillingResult(0, "Products listed")); }
	public void purchase(string SKU)
	{
		BillingResult result = inventory.IsProductPurchased(SKU) ? new BillingResult(0, "Paid (marked by a test)")
			: new BillingResult(1, "Not paid: the billing stand-in takes no payment");
		result.purchase = new GooglePurchaseTemplate { SKU = SKU };
		Answer(ON_PRODUCT_PURCHASED, result);
	}

	/// <summary>For tests only: the store then holds SKU as bought.</summary>
	public void MarkPaidForTest(string SKU) { inventory.products.Add(new GoogleProductTemplate { SKU = SKU, title = SKU }); }

	void Update()
	{
		CEvent[] now = answers.ToArray();
		answers.Clear();
		foreach (CEvent e in now)
			foreach (KeyValuePair<string, Action<CEvent>> l in listeners.Where(l => l.Key == e.name).ToArray()) l.Value(e);
	}
}
