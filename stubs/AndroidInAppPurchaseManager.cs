// Stand-in for the Google Play billing plug-in: one client with its inventory, whose results are
// raised inside each call. The store answers unpaid: a purchase fails unless a test has set
// m_TakesPayment, which nothing outside the tests can reach.
using System;
using System.Collections.Generic;
using UnityEngine;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

public class BillingResult
{
	public int Response;
	public string Message;
	public GooglePurchaseTemplate Purchase;

	public bool IsSuccess { get { return Response == 0; } }

	public BillingResult(int p_response, string p_message, GooglePurchaseTemplate p_purchase = null)
	{
		Response = p_response;
		Message = p_message;
		Purchase = p_purchase;
	}
}

public class GooglePurchaseTemplate
{
	public string SKU, OrderId, Token, PackageName, OriginalJson, DeveloperPayload;
	public string Signature = string.Empty;
	public int State;
	public long Time;
}

public class GoogleProductTemplate
{
	public string SKU, Title;
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> Products = new List<GoogleProductTemplate>();
	internal List<GooglePurchaseTemplate> m_Purchases = new List<GooglePurchaseTemplate>();

	public bool IsProductPurchased(string p_sku)
	{
		return m_Purchases.Exists(p_purchase => p_purchase.SKU == p_sku);
	}
}

public class AndroidInAppPurchaseManager
{
	public static readonly AndroidInAppPurchaseManager Client = new AndroidInAppPurchaseManager();
	public static event Action<BillingResult> ActionProductPurchased, ActionProductConsumed, ActionBillingSetupFinished, ActionRetrieveProducsFinished;

	public AndroidInventory Inventory = new AndroidInventory();
	internal bool m_TakesPayment;
	List<string> m_Skus = new List<string>();
	int m_Orders;

	public void AddProduct(string p_sku)
	{
		m_Skus.Add(p_sku);
	}

	public void Connect()
	{
		// Here setup reports success at once without connecting; on a device Google Play answers
		// later, and setup can fail.
		ActionBillingSetupFinished?.Invoke(new BillingResult(0, "Billing set up"));
	}

	public void RetrieveProducDetails()
	{
		Inventory.Products.Clear();
		foreach (string sku in m_Skus)
			Inventory.Products.Add(new GoogleProductTemplate { SKU = sku, Title = sku });
		ActionRetrieveProducsFinished?.Invoke(new BillingResult(0, "Products retrieved"));
	}

	public void Purchase(string p_sku)
	{
		if (!m_TakesPayment)
		{
			ActionProductPurchased?.Invoke(new BillingResult(1, "No payment taken"));
			return;
		}
		// Here the order ID comes from a local counter and the token from a new GUID; Google Play
		// issues both itself.
		GooglePurchaseTemplate purchase = new GooglePurchaseTemplate { SKU = p_sku, OrderId = "ORDER." + ++m_Orders, Token = Guid.NewGuid().ToString(), Time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() };
		Inventory.m_Purchases.Add(purchase);
		ActionProductPurchased?.Invoke(new BillingResult(0, "Purchased", purchase));
	}

	public void Consume(string p_sku)
	{
		GooglePurchaseTemplate purchase = Inventory.m_Purchases.Find(p_purchase => p_purchase.SKU == p_sku);
		if (purchase == null)
		{
			ActionProductConsumed?.Invoke(new BillingResult(8, "Item not owned"));
			return;
		}
		Inventory.m_Purchases.Remove(purchase);
		ActionProductConsumed?.Invoke(new BillingResult(0, "Consumed", purchase));
	}
}

// The native dialog: one line out.
public static class AndroidMessage
{
	public static void Create(string p_title, string p_message)
	{
		Debug.Log("[" + p_title + "] " + p_message);
	}
}
