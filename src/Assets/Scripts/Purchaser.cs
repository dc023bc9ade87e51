/*
 * Connects the game to the in-app store. Awake registers this object as Instance and starts the
 * store, whose controller arrives later in OnInitialized. BuyProductID requests a product by its
 * index in productIds, and ProcessPurchase turns a completed id into the PlayerPrefs value it
 * unlocks.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener {
	public static Purchaser Instance;
	// 0: no ads, 1 to 8: the store's buttons, 6: unlock all levels, 7 and 8: unlock all trains
	public string[] productIds;
	private IStoreController controller;

	void Awake () {
		Instance = this;
		UnityPurchasing.Initialize(this);
	}

	public void OnInitialized(IStoreController storeController)
	{
		controller = storeController;
	}

	public void BuyProductID(int index)
	{
		controller.InitiatePurchase(productIds[index]);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		string id = args.purchasedProduct.definition.id;
		if (id == productIds[0])
		{
			PlayerPrefs.SetInt("NoAds", 1);
		}
		if (id == productIds[6])
		{
			PlayerPrefs.SetInt("unlockLevels", 30);
		}
		// Either of the two train products sets the same single flag.
		if (id == productIds[7] || id == productIds[8])
		{
			PlayerPrefs.SetInt("UnlockAllTrains", 1);
		}
		Debug.Log("Bought " + id);
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
	}
}
