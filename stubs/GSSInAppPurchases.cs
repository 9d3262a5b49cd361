// A plain stand-in of the in-app billing service, not the service: it prints each purchase request
// and always answers unpaid, calling the listener's PurchaseCanceled. Nothing makes it answer paid.
using System;

public interface IGSSInAppPurchases {
	void PurchaseSuccessful (string Id);
	void PurchaseCanceled (string sku);
}

public static class GSSInAppPurchases {
	public static void PurchaseItem (string id, IGSSInAppPurchases listener) {
		Console.WriteLine ("Purchase asked: " + id + ", answered unpaid");
		listener.PurchaseCanceled (id);
	}
}
