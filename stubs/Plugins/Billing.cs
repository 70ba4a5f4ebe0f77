// Stand-in for the in-app billing plug-in (Ultimate Mobile and its Android manager): only the members the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_BillingConnectionResult
{
	public bool isSuccess;
}

public class UM_InAppProduct
{
	public string id;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager
{
	// Only a test sets this: when true, purchases answer paid and are remembered.
	public static bool AnswerPaid;

	static UM_InAppPurchaseManager client;
	public static UM_InAppPurchaseManager Client => client ??= new UM_InAppPurchaseManager();

	public bool IsConnected { get; private set; }
	public event Action<UM_BillingConnectionResult> OnServiceConnected;
	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	readonly HashSet<string> purchased = new HashSet<string>();

	public void Connect()
	{
		IsConnected = true;
		Debug.Log("[Billing] connected");
		OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
	}

	public void Purchase(string id)
	{
		if (AnswerPaid) purchased.Add(id);
		Debug.Log("[Billing] purchase " + id + ": " + (AnswerPaid ? "paid" : "unpaid"));
		var result = new UM_PurchaseResult { isSuccess = AnswerPaid, product = new UM_InAppProduct { id = id } };
		// A copy: handlers unsubscribe themselves while it runs.
		Action<UM_PurchaseResult> handlers = OnPurchaseFinished;
		handlers?.Invoke(result);
	}

	public bool IsProductPurchased(string id)
	{
		bool has = purchased.Contains(id);
		Debug.Log("[Billing] " + id + " purchased: " + has);
		return has;
	}
}

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager Instance { get; } = new AndroidInAppPurchaseManager();
	public void Purchase(string id) => UM_InAppPurchaseManager.Client.Purchase(id);
}
