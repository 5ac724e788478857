/// <summary>
/// Callbacks for the outcome of a purchase; each receives the product's sku string.
/// </summary>
public interface IGSSInAppPurchases
{
	void PurchaseSuccessful(string sku);
	
	void PurchaseFailed(string sku);
}
