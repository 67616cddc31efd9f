using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using System.Runtime.InteropServices;
using UnityEngine.UI;
using System.Collections;
using constants;
using SimpleJSON;
using Facebook.Unity;
namespace CompleteProject
{
    /// <summary>
    /// Unity IAP listener for the coin and gold packs. Results arrive later through OnInitialized,
    /// OnInitializeFailed, ProcessPurchase and OnPurchaseFailed. The store references are static,
    /// so every instance shares one connection.
    /// </summary>
    public class Purchaser : MonoBehaviour, IStoreListener
    {

        public  Text myCoinsText;
        public Text myCoinsInPlayArea;
        public Text message;
        /// <summary>
        /// Static so the connection outlives this component. Start and IsInitialized check these
        /// fields before initializing again.
        /// </summary>
        private static IStoreController m_StoreController;          // The Unity Purchasing system.
        private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
        private static Action<bool> bo;

        // Product identifiers for all products capable of being purchased: "convenience" general identifiers for use with Purchasing, and their store-specific identifier counterparts 
        // for use with and outside of Unity Purchasing. Define store-specific identifiers also on each platform's publisher dashboard (iTunes Connect, Google Play Developer Console, etc.)

        // In-game Products:
        public static string kProductIDConsumable = "consumable";
        public static string kProductIDNonConsumable = "nonconsumable";
        public static string kProductIDSubscription = "subscription";

        // Store-specific product identifiers for the subscription product.
        private static string kProductNameAppleSubscription = "com.unity3d.subscription.new";
        private static string kProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

        // Google Play Store-specific product identifier Consumable product.
        private static string kProductNameGooglePlayConsumabletelrolio = "com.telrolio.s100";
        /// <summary>
        /// These strings are used directly as product ids in AddProduct and WithID. Each must match
        /// the id set on the store dashboard exactly, because ProcessPurchase compares them
        /// ordinally.
        /// </summary>
        private static string kProductNameGooglePlay7000rs50cr = "com.ultrattenpatti.50cr";
        private static string kProductNameGooglePlay5000rs30cr = "com.ultrattenpatti.30cr";
        private static string kProductNameGooglePlay2000rs10cr = "com.ultrattenpatti.10cr";
        private static string kProductNameGooglePlay1000rs4cr = "com.ultrattenpatti.4cr";
        private static string kProductNameGooglePlay500rs41_5cr= "com.ultrattenpatti.1cr50lac";
        private static string kProductNameGooglePlay200rs50lac = "com.ultrattenpatti.50lac";
        private static string kProductNameGooglePlay100rs20lac = "com.ultrattenpatti.20lac";
        private static string kProductNameGooglePlay50rs7lac = "com.ultrattenpatti.7lac";

        //  gold purchase
        private static string kgold4000rs2000gold= "com.ultrattenpatti.gold.2000";
        private static string kgold3000rs1500gold = "com.ultrattenpatti.gold.1500";
        private static string kgold1500rs600gold= "com.ultrattenpatti.gold.600";
        private static string kgold750rs300gold = "com.ultrattenpatti.gold.300";
        private static string kgold300rs100gold= "com.ultrattenpatti.gold.100";
        private static string kgold100rs30gold = "com.ultrattenpatti.gold.30";
        /// <summary>
        /// Asks the server to credit coins to the player stored under Constant.FB_ID. The local
        /// balance changes only after the reply, in WaitForRequest.
        /// </summary>
        private void addcoins(int coins)
        {
            WWWForm wwwform = new WWWForm();
            wwwform.AddField("player_id", PlayerPrefs.GetString(Constant.FB_ID));
            wwwform.AddField("coins",""+coins);
            WWW www = new WWW(WebConstantUrl.ADD_COINS, wwwform);

            // The coroutine runs on this MonoBehaviour. If the object is disabled or destroyed
            // before the reply, the local credit never happens.
            StartCoroutine(WaitForRequest(www, coins));
        }
        /// <summary>
        /// Credits locally only when there is no request error and response_code is 400. Any other
        /// code, or a network error, leaves the balance untouched, and nothing retries.
        /// </summary>
        private IEnumerator WaitForRequest(WWW www, int coins)
        {

            yield return www;
            if (www.error == null )
            {
                JSONNode response_code = (JSONNode)JSON.Parse(www.data);

                Debug.Log("hmmm logged in" + www.text );
                // int.Parse throws if response_code is missing or not numeric, which ends the
                // coroutine before any credit.
                int responsecode = int.Parse("" + (string)response_code["response_code"]);
                if( responsecode == 400)
                {
                    // The balance is kept in several places that are updated together:
                    // CardDistribution.myCoinsAmount, the "myCoins" pref and both labels. For
                    // example, a 50rs7lac purchase adds 700000 to each.
                    CardDistribution.myCoinsAmount += coins;
                    // The pref is incremented from its own stored value, not copied from
                    // myCoinsAmount, so the two agree only if they agreed before.
                    PlayerPrefs.SetInt("myCoins", PlayerPrefs.GetInt("myCoins") + coins);
                    myCoinsText.text = "" + CardDistribution.myCoinsAmount;
                    myCoinsInPlayArea.text = "" + CardDistribution.myCoinsAmount;
                    // Writes the new balance to disk now rather than at quit.
                    PlayerPrefs.Save();  
                }
            }

        }
        /// <summary>
        /// Gold counterpart of addcoins; it posts "golds" to ADD_GOLDS.
        /// </summary>
        private void addGold(int gold)
        {
            WWWForm wwwform = new WWWForm();
            wwwform.AddField("player_id", PlayerPrefs.GetString(Constant.FB_ID));
            wwwform.AddField("golds", "" + gold);
            WWW www = new WWW(WebConstantUrl.ADD_GOLDS, wwwform);

            StartCoroutine(WaitForRequestGold(www, gold));
        }
        /// <summary>
        /// Same 400 rule as WaitForRequest, but only CardDistribution.goldAmount changes; no pref
        /// or label is touched. The parameter named coins holds the gold amount.
        /// </summary>
        private IEnumerator WaitForRequestGold(WWW www, int coins)
        {

            yield return www;
            if (www.error == null)
            {
                JSONNode response_code = (JSONNode)JSON.Parse(www.data);

                Debug.Log("hmmm logged in" + www.text);
                int responsecode = int.Parse("" + (string)response_code["response_code"]);
                if (responsecode == 400)
                {
                    CardDistribution.goldAmount += coins;
                }
            }

        }

        /// <summary>
        /// Skips initialization when the static controller is already set, for example when this
        /// component is loaded again later in the session.
        /// </summary>
        void Start()
        {
            // If we haven't set up the Unity Purchasing reference
            if (m_StoreController == null)
            {
                // Begin to configure our connection to Purchasing
                InitializePurchasing();
            }
        }

        public void InitializePurchasing()
        {
            // If we have already connected to Purchasing ...
            if (IsInitialized())
            {
                // ... we are done here.
                return;
            }

            // message must be assigned, since it is written before the builder is created.
            message.text = "Initializing purchasing";
            // Create a builder, first passing in a suite of Unity provided stores.
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            // Add a product to sell / restore by way of its identifier, associating the general identifier
            // with its store-specific identifiers.

            builder.AddProduct(kProductIDConsumable, ProductType.Consumable);
            // Every pack is Consumable, so the store allows buying it again once ProcessPurchase
            // returns Complete.
            builder.AddProduct(kProductNameGooglePlay7000rs50cr, ProductType.Consumable);
            builder.AddProduct(kProductNameGooglePlay5000rs30cr, ProductType.Consumable);
            builder.AddProduct(kProductNameGooglePlay2000rs10cr, ProductType.Consumable);
            builder.AddProduct(kProductNameGooglePlay1000rs4cr, ProductType.Consumable);
            builder.AddProduct(kProductNameGooglePlay500rs41_5cr, ProductType.Consumable);
            builder.AddProduct(kProductNameGooglePlay200rs50lac, ProductType.Consumable);
            builder.AddProduct(kProductNameGooglePlay100rs20lac, ProductType.Consumable);
            builder.AddProduct(kProductNameGooglePlay50rs7lac, ProductType.Consumable);
            builder.AddProduct(kgold4000rs2000gold, ProductType.Consumable);
            builder.AddProduct(kgold3000rs1500gold, ProductType.Consumable);
            builder.AddProduct(kgold1500rs600gold, ProductType.Consumable);
            builder.AddProduct(kgold750rs300gold, ProductType.Consumable);
            builder.AddProduct(kgold300rs100gold, ProductType.Consumable);
            builder.AddProduct(kgold100rs30gold, ProductType.Consumable);




                // Registered under its general id, with no store-specific mapping.
                builder.AddProduct(kProductIDNonConsumable, ProductType.NonConsumable);

            // Only this product maps its id explicitly for GooglePlay; here the general id and the
            // store id are the same string.
            builder.AddProduct(kProductNameGooglePlayConsumabletelrolio, ProductType.Consumable, new IDs()
            {
                 {  kProductNameGooglePlayConsumabletelrolio, GooglePlay.Name  }
            });

            // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
            // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }


        /// <summary>
        /// OnInitialized sets both references together, so either being null means initialization
        /// has not finished or has failed.
        /// </summary>
        private bool IsInitialized()
        {
            // Only say we are initialized if both the Purchasing references are set.
            return m_StoreController != null && m_StoreExtensionProvider != null;
        }


        /// <summary>
        /// Button handlers: each one only starts a purchase. Coins or gold are granted later in
        /// ProcessPurchase, or nothing happens in OnPurchaseFailed.
        /// </summary>
        public void BuyConsumable7000rs50cr()
        {

            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay7000rs50cr);
            Debug.Log("sss");
        }
        public void BuyConsumable5000rs30cr()
        {

            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay5000rs30cr);
            Debug.Log("sss");
        }
        public void BuyConsumable2000rs10cr()
        {
            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay2000rs10cr);
            Debug.Log("sss");
        }
        public void BuyConsumable1000rs4cr()
        {
            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay1000rs4cr);
            Debug.Log("sss");
        }
        public void BuyConsumable500rs1_5cr()
        {
            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay500rs41_5cr);
            Debug.Log("sss");
        }
        public void BuyConsumable200rs50lac()
        {
            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay200rs50lac);
            Debug.Log("sss");
        }
        public void BuyConsumable100rs20lac()
        {
            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay100rs20lac);
            Debug.Log("sss");
        }
        public void BuyConsumable50rs7lac()
        {
            message.text = "Buy click";
            BuyProductID(kProductNameGooglePlay50rs7lac);
            Debug.Log("sss");
        }
        //gold
        public void Buygold4000rs2000gold()
        {
            message.text = "Buy click";
            BuyProductID(kgold4000rs2000gold);
            Debug.Log("sss");
        }
        public void Buygold3000rs1500gold()
        {
            message.text = "Buy click";
            BuyProductID(kgold3000rs1500gold);
            Debug.Log("sss");
        }
        public void Buygold1500rs600gold()
        {
            message.text = "Buy click";
            BuyProductID(kgold1500rs600gold);
            Debug.Log("sss");
        }
        public void Buygold750rs300gold()
        {
            message.text = "Buy click";
            BuyProductID(kgold750rs300gold);
            Debug.Log("sss");
        }
        public void Buygold300rs100gold()
        {
            message.text = "Buy click";
            BuyProductID(kgold300rs100gold);
            Debug.Log("sss");
        }
        public void Buygold100rs30gold()
        {
            message.text = "Buy click";
            BuyProductID(kgold100rs30gold);
            Debug.Log("sss");
        }



        public void BuyConsumable()
        {
            // Buy the consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDConsumable);
        }


        public void BuyNonConsumable()
        {
            // Buy the non-consumable product using its general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDNonConsumable);
        }


        public void BuySubscription()
        {
            // Buy the subscription product using its the general identifier. Expect a response either 
            // through ProcessPurchase or OnPurchaseFailed asynchronously.
            BuyProductID(kProductIDSubscription);
        }


        /// <summary>
        /// When the store is not initialized, or the id is unknown or not purchasable, this only
        /// logs; message keeps showing "Buy click".
        /// </summary>
        void BuyProductID(string productId)
        {
            // If Purchasing has been initialized ...
            if (IsInitialized())
            {
                // ... look up the Product reference with the general product identifier and the Purchasing 
                // system's products collection.
                Product product = m_StoreController.products.WithID(productId);
               

                // If the look up found a product for this device's store and that product is ready to be sold ... 
                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
                    m_StoreController.InitiatePurchase(product);
                }
                // Otherwise ...
                else
                {
                    // ... report the product look-up failure situation  
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            // Otherwise ...
            else
            {
                // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or retrying initialization.
                Debug.Log("BuyProductID FAIL. Not initialized.");
            }
        }




        // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
        // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
        public void RestorePurchases()
        {
            // If Purchasing has not yet been set up ...
            if (!IsInitialized())
            {
                // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
                Debug.Log("RestorePurchases FAIL. Not initialized.");
                return;
            }

            // If we are running on an Apple device ... 
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                // ... begin restoring purchases
                Debug.Log("RestorePurchases started ...");

                // Fetch the Apple store-specific subsystem.
                var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
                // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
                // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
                apple.RestoreTransactions((result) =>
                {
                    // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                    // no purchases are available to be restored.
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                });
            }
            // Otherwise ...
            else
            {
                // We are not running on an Apple device. No work is necessary to restore purchases.
                Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
            }
        }


        //  
        // --- IStoreListener
        //


        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            // Purchasing has succeeded initializing. Collect our Purchasing references.
            Debug.Log("OnInitialized: PASS");

            // Overall Purchasing system, configured with products for this application.
            m_StoreController = controller;
            // Store specific subsystem, for accessing device-specific store features.
            m_StoreExtensionProvider = extensions;
        }


        /// <summary>
        /// Purchasing stays uninitialized and nothing here retries; InitializePurchasing may be
        /// called again.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error)
        {
            message.text = "initailized failed" + error;
            // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
            Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        }


        /// <summary>
        /// Matches the purchased id against each constant by ordinal comparison. Returning Complete
        /// ends the transaction with the store at once, before the server call started by addcoins
        /// or addGold has answered.
        /// </summary>
        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {
            message.text = "hmmmm purchase succes"  + args.purchasedProduct.definition.id;
            // A consumable product has been purchased by this user.
            if (String.Equals(args.purchasedProduct.definition.id, kProductIDConsumable, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }


            // A consumable product has been purchased by this user.
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay7000rs50cr, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                // Coin amounts are fixed here per product id, so renaming a constant does not
                // change what is credited.
                addcoins(500000000);
            }
            //5000rs300000000
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay5000rs30cr, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addcoins(300000000);
            }
            //2000Rs100000000
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay2000rs10cr, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addcoins(100000000);
            }
            //1000Rs40000000
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay1000rs4cr, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addcoins(40000000);
            }
            //500Rs15000000
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay500rs41_5cr, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addcoins(15000000);
            }
            //200Rs5000000
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay200rs50lac, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addcoins(5000000);
            }
            //100Rs2000000
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay100rs20lac, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addcoins(2000000);
            }
            //50Rs700000
            if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlay50rs7lac, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addcoins(700000);
            }


            //Gold section
            if (String.Equals(args.purchasedProduct.definition.id, kgold4000rs2000gold, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                // Gold amounts are fixed here as well. They are sent to the server and added to
                // goldAmount only after a 400 reply.
                addGold(2000);
            }
            if (String.Equals(args.purchasedProduct.definition.id, kgold3000rs1500gold, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addGold(1500);
            }
            if (String.Equals(args.purchasedProduct.definition.id, kgold1500rs600gold, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addGold(600);
            }
            if (String.Equals(args.purchasedProduct.definition.id, kgold750rs300gold, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addGold(300);
            }
            if (String.Equals(args.purchasedProduct.definition.id, kgold300rs100gold, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addGold(100);
            }
            if (String.Equals(args.purchasedProduct.definition.id, kgold100rs30gold, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                addGold(30);
            }

            // Or ... a non-consumable product has been purchased by this user.
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDNonConsumable, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
            // Or ... a subscription product has been purchased by this user.
            else if (String.Equals(args.purchasedProduct.definition.id, kProductIDSubscription, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            }
            else if (String.Equals(args.purchasedProduct.definition.id, kProductNameGooglePlayConsumabletelrolio, StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase succes.: '{0}'", args.purchasedProduct.definition.id));
            }
            // Or ... an unknown product has been purchased by this user. Fill in additional products here....
            else
            {
                Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
            }

            // Return a flag indicating whether this product has completely been received, or if the application needs 
            // to be reminded of this purchase at next app launch. Is useful when saving purchased products to the cloud, and when that save is delayed.
            return PurchaseProcessingResult.Complete;
        }


        /// <summary>
        /// Only the status text and the log change; no balance is touched.
        /// </summary>
        public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            message.text = "Purchase failed";
            // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
            // this reason with the user to guide their troubleshooting actions.
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        }
    }
}
