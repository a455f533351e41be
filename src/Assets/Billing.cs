/*
 * Sells three coin packs and an ad-removal item through OpenIAB and records the results in
 * PlayerPrefs. Awake subscribes handlers to OpenIAB's static events, and OnDestroy removes the
 * same handlers; Start maps SKUs and initializes the store. Once billing is reported supported,
 * the inventory is queried and every returned purchase is consumed. A successful purchase either
 * adds coins to "pl_money" or sets the no_ads flag and hides its button.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;

public class Billing : MonoBehaviour {

/// <summary>
/// Store product IDs. Start maps each one to the identical ID for the Google store, and the no_ads
/// ID also serves as its PlayerPrefs flag key.
/// </summary>
public const string SKU_money_7500	 = "money_7500";
public const string SKU_money_45k	 = "money_45k";
public const string SKU_money_105k	 = "money_105k";
public const string SKU_noADS		 = "no_ads";
	
		
		#region GoogleApiKey
		public const string googleKey =
			"YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		#endregion


	public GameObject button_restores;
	public GameObject button_buy_no_ads;

	void Awake(){
	
		OpenIABEventManager.billingSupportedEvent			+= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent 		+= OnBillingNotSupported;
		
		OpenIABEventManager.purchaseSucceededEvent			+= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent				+= OnPurchaseFailed;
		
		OpenIABEventManager.consumePurchaseSucceededEvent		+= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent			+= OnConsumePurchaseFailed;
		
		OpenIABEventManager.transactionRestoredEvent			+= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent				+= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent					+= OnRestoreFailed;
		
		OpenIABEventManager.queryInventorySucceededEvent 	+= ProductDataReceived;
		
	}
	/// <summary>
	/// The events are static, so handlers stay subscribed after this object is gone unless they are
	/// removed here.
	/// </summary>
	void OnDestroy(){
		OpenIABEventManager.billingSupportedEvent			-= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent 		-= OnBillingNotSupported;
		
		OpenIABEventManager.purchaseSucceededEvent			-= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent				-= OnPurchaseFailed;
		
		OpenIABEventManager.consumePurchaseSucceededEvent		-= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent			-= OnConsumePurchaseFailed;
		
		OpenIABEventManager.transactionRestoredEvent			-= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent				-= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent					-= OnRestoreFailed;
		
		OpenIABEventManager.queryInventorySucceededEvent 	-= ProductDataReceived;
	}

	void Start ()
	{
		OpenIAB.mapSku(SKU_money_7500,		OpenIAB_Android.STORE_GOOGLE, SKU_money_7500);
		OpenIAB.mapSku(SKU_money_45k,		OpenIAB_Android.STORE_GOOGLE, SKU_money_45k);
		OpenIAB.mapSku(SKU_money_105k,		OpenIAB_Android.STORE_GOOGLE, SKU_money_105k);
		OpenIAB.mapSku(SKU_noADS,			OpenIAB_Android.STORE_GOOGLE, SKU_noADS);

		var opts = new Options();
		opts.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, googleKey);
		OpenIAB.init(opts);
		
		// GetInt returns 0 for a missing key, so both buttons stay visible until a restore or a
		// no-ads purchase has been recorded.
		if (PlayerPrefs.GetInt("restores") == 1){button_restores.SetActive(false);}
		if (PlayerPrefs.GetInt(SKU_noADS) == 1){button_buy_no_ads.SetActive(false);}
	}

	/// <summary>
	/// Button ids 0–2 buy coin packs, 3 buys no_ads, and 4 restores transactions; any other id does
	/// nothing.
	/// </summary>
	public void buy_button(int id_button){
	
		if (id_button	== 0){OpenIAB.purchaseProduct (SKU_money_7500, string.Empty);}
		if (id_button	== 1){OpenIAB.purchaseProduct (SKU_money_45k, string.Empty);}
		if (id_button	== 2){OpenIAB.purchaseProduct (SKU_money_105k, string.Empty);}
		if (id_button	== 3){OpenIAB.purchaseProduct (SKU_noADS, string.Empty);}
		if (id_button	== 4){OpenIAB.restoreTransactions ();}
		
	
	}

	void OnBillingSupported () {
		Debug.Log("Billing is supported");
		
		// Query inventory to know what items are purchased
		OpenIAB.queryInventory (new string[] {SKU_money_7500});
		OpenIAB.queryInventory (new string[] {SKU_money_45k});
		OpenIAB.queryInventory (new string[] {SKU_money_105k});
		OpenIAB.queryInventory (new string[] {SKU_noADS});

	}
	
	void OnBillingNotSupported (string error) {
		Debug.Log("Billing not supported: " + error);
	}

	void OnQueryInventoryFailed (string error) {
		Debug.Log("Query inventory failed: " + error);
	}
	
	void ProductDataReceived(OnePF.Inventory inv)
	{ 
		
		// Consumes every purchase the inventory returns, whatever its SKU.
		List<Purchase> pur = inv.GetAllPurchases();
		
		for (int i=0;i<pur.Count;i++){
			OpenIAB.consumeProduct(pur [i]);
		}
		
	}
	
	private void OnPurchaseSucceded(Purchase purchase) {

		// Reads the balance once; at most one SKU branch matches, so a balance of 12000 plus a 45k
		// pack stores 57000. An unknown SKU changes nothing.
		int money		= PlayerPrefs.GetInt ("pl_money");

		

		if (purchase.Sku == SKU_money_7500){
			money					+= 7500;
			PlayerPrefs.SetInt ("pl_money", money);
		}

		if (purchase.Sku == SKU_money_45k){
			money					+= 45000;
			PlayerPrefs.SetInt ("pl_money", money);
		}

		if (purchase.Sku == SKU_money_105k){
			
			money					+= 105000;
			PlayerPrefs.SetInt ("pl_money", money);
		}
		if (purchase.Sku == SKU_noADS){
			
			PlayerPrefs.SetInt (SKU_noADS, 1);
			button_buy_no_ads.SetActive(false);
		}
		
		}


	
	// Item failed to buy
	private void OnPurchaseFailed (int errorCode, string error) {
		Debug.Log("Purchase failed: " + error);
	}
	
	void OnConsumePurchaseSucceeded (Purchase purchase) {
		Debug.Log("Consume purchase succeded: " + purchase);
	}
	
	void OnConsumePurchaseFailed (string error) {
		Debug.Log("Consume purchase failed: " + error);
	}
	
	/// <summary>
	/// Only logs the SKU; restored items grant nothing here.
	/// </summary>
	void OnTransactionRestored (string sku)
	{
		Debug.Log("Transaction restored: " + sku);
	}
	
	void OnRestoreSucceeded()
	{
		// Persists the restore so that Start hides the restore button on later runs.
		PlayerPrefs.SetInt("restores", 1);
		button_restores.SetActive(false);
		Debug.Log("Transactions restored successfully");
	}
	
	void OnRestoreFailed(string error){
		Debug.Log("Transaction restore failed: " + error);
	}

}
