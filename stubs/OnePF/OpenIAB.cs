// Stand-in for the OpenIAB (OnePF) billing plug-in. The store answers unpaid: init reports billing supported,
// inventories hold nothing, purchases fail and a restore restores nothing, unless a test's own call to
// mark_bought has marked an SKU as bought: then its purchase succeeds, the inventory and a restore hand it back.
using System;
using System.Collections.Generic;
using System.Linq;

namespace OnePF
{
	public class Purchase
	{
		public string Sku { get; internal set; }
		public override string ToString() => "SKU:" + Sku;
	}

	public class Inventory
	{
		List<Purchase> purchases;
		internal Inventory(IEnumerable<Purchase> purchases) { this.purchases = purchases.ToList(); }
		public List<Purchase> GetAllPurchases() => purchases.ToList();
	}

	public class Options
	{
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
		public static event Action<string> transactionRestoredEvent;
		public static event Action restoreSucceededEvent;
		public static event Action<string> restoreFailedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;

		internal static void billing_supported() => billingSupportedEvent?.Invoke();
		internal static void purchase_succeeded(Purchase p) => purchaseSucceededEvent?.Invoke(p);
		internal static void purchase_failed(int code, string error) => purchaseFailedEvent?.Invoke(code, error);
		internal static void consume_succeeded(Purchase p) => consumePurchaseSucceededEvent?.Invoke(p);
		internal static void consume_failed(string error) => consumePurchaseFailedEvent?.Invoke(error);
		internal static void transaction_restored(string sku) => transactionRestoredEvent?.Invoke(sku);
		internal static void restore_succeeded() => restoreSucceededEvent?.Invoke();
		internal static void inventory(Inventory inv) => queryInventorySucceededEvent?.Invoke(inv);
	}

	public static class OpenIAB
	{
		static Dictionary<string, string> store_skus = new Dictionary<string, string>();
		static HashSet<string> bought = new HashSet<string>();

		// For tests only: the store treats this SKU as paid from now on.
		public static void mark_bought(string sku) => bought.Add(sku);
		public static void clear() => bought.Clear();

		public static void mapSku(string sku, string store_name, string store_sku) => store_skus[sku] = store_sku;

		public static void init(Options options) => OpenIABEventManager.billing_supported();

		public static void queryInventory(string[] skus) =>
			OpenIABEventManager.inventory(new Inventory(skus.Where(bought.Contains).Select(s => new Purchase { Sku = s })));

		public static void purchaseProduct(string sku, string developer_payload)
		{
			if (bought.Contains(sku)) OpenIABEventManager.purchase_succeeded(new Purchase { Sku = sku });
			else OpenIABEventManager.purchase_failed(1, "the store answered unpaid for " + store_skus.GetValueOrDefault(sku, sku));
		}

		public static void consumeProduct(Purchase purchase)
		{
			if (bought.Remove(purchase.Sku)) OpenIABEventManager.consume_succeeded(purchase);
			else OpenIABEventManager.consume_failed("not owned: " + purchase.Sku);
		}

		public static void restoreTransactions()
		{
			foreach (string sku in bought.ToList()) OpenIABEventManager.transaction_restored(sku);
			OpenIABEventManager.restore_succeeded();
		}
	}
}
