// Stand-in for the Google Play billing plug-in: no store is reached and nobody pays, so every purchase
// answers unpaid (purchaseFailedEvent). Only a test's own call to testPayNextPurchase makes the next
// purchase succeed. It keeps the purchases owned until they are consumed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return productId; }
}

public class GoogleSkuInfo
{
	public string productId;
	public override string ToString() { return productId; }
}

public static class GoogleIABManager
{
	public static Action<GooglePurchase> purchaseSucceededEvent;
	public static Action<string, int> purchaseFailedEvent;
	public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static Action<string> queryInventoryFailedEvent;
	public static Action<GooglePurchase> consumePurchaseSucceededEvent;
}

public static class GoogleIAB
{
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();
	static bool payNext;

	public static void init(string publicKey) { Debug.Log("[store] billing set up"); }

	public static void purchaseProduct(string sku, string developerPayload)
	{
		if (!payNext)
		{
			Debug.Log("[store] " + sku + ": not paid");
			if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent("not paid", 1);
			return;
		}
		payNext = false;
		GooglePurchase purchase = new GooglePurchase { productId = sku };
		owned.Add(purchase);
		Debug.Log("[store] " + sku + ": paid");
		if (GoogleIABManager.purchaseSucceededEvent != null) GoogleIABManager.purchaseSucceededEvent(purchase);
	}

	/// <summary>Answers with the purchases owned and an info for each sku asked.</summary>
	public static void queryInventory(string[] skus)
	{
		List<GoogleSkuInfo> info = skus.Select(s => new GoogleSkuInfo { productId = s }).ToList();
		if (GoogleIABManager.queryInventorySucceededEvent != null) GoogleIABManager.queryInventorySucceededEvent(new List<GooglePurchase>(owned), info);
	}

	public static void consumeProduct(string sku)
	{
		GooglePurchase purchase = owned.FirstOrDefault(p => p.productId == sku);
		if (purchase == null) return;
		owned.Remove(purchase);
		Debug.Log("[store] " + sku + ": consumed");
		if (GoogleIABManager.consumePurchaseSucceededEvent != null) GoogleIABManager.consumePurchaseSucceededEvent(purchase);
	}

	/// <summary>For tests alone: the next purchase succeeds as if paid.</summary>
	public static void testPayNextPurchase() { payNext = true; }
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			System.Collections.IEnumerable items = obj as System.Collections.IEnumerable;
			Debug.Log(items == null || obj is string ? obj : "[" + string.Join(", ", items.Cast<object>()) + "]");
		}
	}
}
