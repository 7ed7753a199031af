/*
 * Lists in-app products and passes purchases to SuperIab. Start sets up billing with the chosen
 * store's enum index. ShopBuyProduct remembers a product index and requests that product.
 * AddItemsToValue later credits every item amount of the remembered product to the player's coins.
 * Awake stores this instance in the static P for other scripts, so it must run before they use P.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class ShopProducts{
	public string productId;
	public string price;
	public bool  consumable = true;
	public int   id;
	public string description;
	public Texture2D icon;  
	public List<InAppPurchaseItems>InAppPurchaseItems = new List<InAppPurchaseItems>();
}

[System.Serializable]
public class  InAppPurchaseItems {
	public  string name;
	public  string amount;
}

public class WellevexGameShop : MonoBehaviour {
	
	public SuperIAB SuperIab = null;
	
	/// <summary>
	/// The cast in Start passes these as 0, 1 and 2 in declared order, so reordering them changes
	/// which store is set up.
	/// </summary>
	public enum AppStores{
		AppStoreIranapps,
		AppStoreGooglePlay,
		AppStoreCafebazaar
	}
	
	public AppStores appStores;
	
	public List<ShopProducts> ShopProducts = new List<ShopProducts>();

	public string gameDeveloperId ="com.test.Runner";

	
	//access from other scripts
	public static WellevexGameShop P;
	
	void Awake(){
		P = this;
	}
		
	//setup
	void Start(){
		SuperIab.SetupInAppBilling((int)appStores);	
	}
	
	
	//BUY PRODUCTS ////////////////////////////////////////////////////
	
	public void ShopBuyProduct(int productId){
		// AddItemsToValue reads this index, so it must match the product whose purchase completes.
		BuyProductIdHolder = productId;
		if(productId < ShopProducts.Count){
			print(ShopProducts[productId].productId);
			SuperIab.BuyProduct(ShopProducts[productId].productId, gameDeveloperId, ShopProducts[productId].consumable);
		}
	}

	
	//ADD PRODUCT TO INVENTORY  ////////////////////////////////////////////////////
	
	int BuyProductIdHolder;
	public void AddItemsToValue(){
		print("In Add Coins");
		
		for(int i=0; i<ShopProducts[BuyProductIdHolder].InAppPurchaseItems.Count; ++i)
		{
			print("Add Coin : " + ShopProducts[BuyProductIdHolder].InAppPurchaseItems[i].amount);
			// amount is text, and int.Parse throws on anything non-numeric. Example: amounts "100"
			// and "50" add 150 coins.
			int purchasedItemAmount = int.Parse(ShopProducts[BuyProductIdHolder].InAppPurchaseItems[i].amount);
			GameAttrebutesManager.playerCoins += purchasedItemAmount;
			PlayerPrefs.SetInt("playerCoins", GameAttrebutesManager.playerCoins);
		}
	}
}
