/*
 * Wraps the Android in-app purchase plugin for four consumable goods that credit in-game zeni.
 * init registers the products and event listeners and loads the store. The setup and
 * product-detail callbacks then chain, each removing its own listener, and end by consuming any
 * goods still owned and setting isInited. A purchase runs purchase, purchased event, consume,
 * consumed event, then credit, with the static processing flag and the shop cover held until the
 * consume succeeds or either step fails. purchase, consume and the result handlers also start a
 * WWW request to a stats URL, each overwriting the shared www field.
 */
using UnityEngine;
using UnionAssets.FLE;


public class GameBillingManager : MonoBehaviour {


    public const string BASE_64_KEY = "YOUR_BASE64_PUBLIC_KEY";

    public const string GOODS_01 = "goods_01";
    public const string GOODS_02 = "goods_02";
    public const string GOODS_03 = "goods_03";
    public const string GOODS_04 = "goods_04";

    
    /// <summary>
    /// Becomes true only after billing setup and product retrieval both succeed, so init returning
    /// does not mean this is set.
    /// </summary>
    private static bool _isInited = false;

    /// <summary>
    /// Zeni credited per SKU in OnProcessingConsumeProduct and quoted in its message, e.g. GOODS_02
    /// adds 5000000 and shows "5000000ゼニが追加されました".
    /// </summary>
    private const int GOODS_01_ZENI = 1000000;
    private const int GOODS_02_ZENI = 5000000;
    private const int GOODS_03_ZENI = 35000000;
    private const int GOODS_04_ZENI = 100000000;


	/// <summary>
	/// Set by purchase and cleared only by a successful consume or a failed purchase or consume, so
	/// a purchase call while one is in flight is ignored.
	/// </summary>
	private static bool processing = false;
    private static UnityEngine.WWW www;
    /// <summary>
    /// Makes init register products and listeners once; it is set even if billing setup later
    /// fails, so later init calls do not run loadStore again.
    /// </summary>
    private static bool ListnersAdded;

    public static void init() {
        if(ListnersAdded) {
            return;
        }
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOODS_01);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOODS_02);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOODS_03);
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(GOODS_04);
                
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_purchased", OnProductPurchased);  //Single product purchased
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_product_consumed", OnProductConsumed);    //Single product consumed  
        SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_billing_setup_finished", OnBillingConnected);  //Biliing connected
        
        SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore(BASE_64_KEY);
      
        ListnersAdded = true;
    }


	/// <summary>
	/// processing is checked before the plugin call, so repeated taps during a purchase do nothing;
	/// the shop cover stays up until a consumed or failure event clears it.
	/// </summary>
	public static void purchase(string SKU){
		if(processing){
			return;
		}
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(SKU);
		processing = true;
		MainManager.Instance.ShopCover(true);	// Shop.cs の画面終了
		string url = "http://shop-stats.example/contents/app/app_shop.cgi?sku=" + SKU + "?a=purchase";
        www = new UnityEngine.WWW(url);
	}
	public static void consume(string SKU){
        SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(SKU);
        string url = "http://shop-stats.example/contents/app/app_shop.cgi?sku=" + SKU + "?a=consume";
        www = new UnityEngine.WWW(url);
	}

    public static bool isInited {
        get { return _isInited; }
    }

    /// <summary>
    /// Only the four known SKUs are consumed; an SKU added to the store needs a case here and in
    /// OnProcessingConsumeProduct, or it is never credited and processing stays set.
    /// </summary>
    private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {
        switch(purchase.SKU) {
            case GOODS_01:
                GameBillingManager.consume(GOODS_01);  // SKU1 purchase successful - consume it
                break;
            case GOODS_02:
                GameBillingManager.consume(GOODS_02);  // SKU2 purchase successful - consume it
                break;
            case GOODS_03:
                GameBillingManager.consume(GOODS_03);  // SKU3 purchase successful - consume it
                break;
                case GOODS_04:
                GameBillingManager.consume(GOODS_04);  // SKU4 purchase successful - consume it
                break;
        }
    }


    /// <summary>
    /// Credits zeni only after the store confirms consumption, so each owned item pays out once per
    /// consume; it then releases processing and the shop cover.
    /// </summary>
    private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {
        switch(purchase.SKU) {
            case GOODS_01:
                MainManager.Instance.SetPurchaseZeni(GOODS_01_ZENI);
                AndroidMessage.Create("購入が完了しました", GOODS_01_ZENI + "ゼニが追加されました");
                break;
            case GOODS_02:
                MainManager.Instance.SetPurchaseZeni(GOODS_02_ZENI);
                AndroidMessage.Create("購入が完了しました", GOODS_02_ZENI + "ゼニが追加されました");
                break;
            case GOODS_03:
                MainManager.Instance.SetPurchaseZeni(GOODS_03_ZENI);
                AndroidMessage.Create("購入が完了しました", GOODS_03_ZENI + "ゼニが追加されました");
                break;
            case GOODS_04:
                MainManager.Instance.SetPurchaseZeni(GOODS_04_ZENI);
                AndroidMessage.Create("購入が完了しました", GOODS_04_ZENI + "ゼニが追加されました");
                break;
        }
        processing = false;
        MainManager.Instance.ShopCover(false);
    }




    //--------------------------------------
    //  EVENTS
    //--------------------------------------
    
    static void OnProductPurchased(CEvent e) {

        BillingResult result = e.data as BillingResult;
        if(result.isSuccess) {
            string url = "http://shop-stats.example/contents/app/app_shop.cgi?sku=" + result.purchase.SKU + "?a=purchase_success";
            www = new UnityEngine.WWW(url);
			
			// Success hands off to the consume step; processing and the cover stay set until
			// OnProductConsumed runs.
			OnProcessingPurchasedProduct( result.purchase );
        } else {
            string url = "http://shop-stats.example/contents/app/app_shop.cgi?sku=" + result.purchase.SKU + "?a=purchase_failed";
            www = new UnityEngine.WWW(url);
			
			AndroidMessage.Create("Product Purchase Failed",  result.response + " " + result.message );
			processing = false;
            MainManager.Instance.ShopCover(false);
        }
    }
    
    static void OnProductConsumed(CEvent e) {
        BillingResult result = e.data as BillingResult;
        if(result.isSuccess) {
            string url = "http://shop-stats.example/contents/app/app_shop.cgi?sku=" + result.purchase.SKU + "?a=consume_success";
            www = new UnityEngine.WWW(url);
			
			OnProcessingConsumeProduct( result.purchase );
            
        } else {
            
            string url = "http://shop-stats.example/contents/app/app_shop.cgi?sku=" + result.purchase.SKU + "?a=consume_failed";
            www = new UnityEngine.WWW(url);
            
			AndroidMessage.Create("Product Cousume Failed",  result.response + " " + result.message );
			processing = false;
            MainManager.Instance.ShopCover(false);
        }
    }
    
    //Billing
    static void OnBillingConnected(CEvent e) {

        BillingResult result = e.data as BillingResult;
      
        // Removes itself first so the setup event is handled once; on failure nothing else is
        // registered and isInited stays false.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_billing_setup_finished", OnBillingConnected);
        if(result.isSuccess) {
            SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinised);
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
        }
    }
    
    static void OnRetrieveProductsFinised(CEvent e) {
        BillingResult result = e.data as BillingResult;
        
        SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener("on_retrieve_produc_finished", OnRetrieveProductsFinised);
        if(result.isSuccess) {
            UpdateStoreData();
            _isInited = true;
        }
    }
    
    
    //--------------------------------------
    //  PRIVATE METHODS
    //--------------------------------------
    
    private static void UpdateStoreData() {
        // Consumes goods the inventory still lists as purchased, that is, never consumed; each
        // consume raises OnProductConsumed, which credits zeni and clears processing even when no
        // purchase is in progress.
        if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased( GOODS_01 )) {
            consume(GOODS_01);  // SKU1 purchase successful - consume it
        }

        if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased( GOODS_02 )) {
            consume(GOODS_02);  // SKU2 purchase successful - consume it
        }

        if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased( GOODS_03 )) {
            consume(GOODS_03);  // SKU3 purchase successful - consume it
        }

        if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased( GOODS_04 )) {
            consume(GOODS_04);  // SKU4 purchase successful - consume it
        }
        
    }
}
