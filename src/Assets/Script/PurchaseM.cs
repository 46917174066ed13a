/*
 * Sets up Unity IAP for four non-consumable products and applies their unlocks. Start initializes
 * the store once, because the controller and extension provider are static and shared across
 * instances. OnInitialized stores them and copies localized prices into AppManager.
 * ProcessPurchase and BuyProductID both map a product id to AppManager flags, ad settings and
 * PPManager records. Then, if a kakinMenu(Clone) object exists, they switch on the cover object of
 * each button whose purchase is recorded as "1".
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using System;

namespace CompleteProject
{

	/// <summary>
	/// Acts as the IStoreListener passed to UnityPurchasing.Initialize, so the store calls back
	/// into OnInitialized, OnInitializeFailed, ProcessPurchase and OnPurchaseFailed.
	/// </summary>
	public class PurchaseM : MonoBehaviour,IStoreListener 
    {
        /// <summary>
        /// Public key handed to the Google Play configuration in InitializePurchasing; it is read
        /// only there, so it must be set before InitializePurchasing runs.
        /// </summary>
        public string SetPublicKey;

		/// <summary>
		/// Static, so a second instance sees an already-initialized store and its Start skips
		/// initialization.
		/// </summary>
		private static IStoreController          m_StoreController;          // ストアコントローラー
		private static IExtensionProvider        m_StoreExtensionProvider;   // ストア拡張機能プロバイダー

        // General product identifiers for the non-consumable products.
        // Use these handles in the code to reference which product to purchase.
        private static string noconsumable_item_1 = "mugenrougoku_skipbutton_noad"; //通常スキップボタン＋広告なし
        /// <summary>
        /// Generic ids used when matching purchases; InitializePurchasing pairs each one with a
        /// store-specific id.
        /// </summary>
        private static string noconsumable_item_2 = "mugenrougoku_activeskipbutton"; //通常スキップボタン
        private static string noconsumable_item_3 = "mugenrougoku_noad"; //広告なし
        private static string noconsumable_item_4 = "mugenrougoku_kokuhaku"; //告白画像も

        // Store-specific product identifiers.
        private static string noconsumable_itemID_01 = "mugenrougoku_tc_skipbutton_noad";
        /// <summary>
        /// Store-side ids, each registered for both the Apple App Store and Google Play under its
        /// matching generic id.
        /// </summary>
        private static string noconsumable_itemID_02 = "mugenrougoku_tc_activeskipbutton";
        private static string noconsumable_itemID_03 = "mugenrougoku_tc_noad";
        private static string noconsumable_itemID_04 = "mugenrougoku_tc_kokuhaku";

        static Action<bool> aht ;

        void Start()
        {
            // Purchasingが初期化されていなかったら初期化処理を呼び出す
            if (m_StoreController == null) InitializePurchasing();
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
		public void InitializePurchasing() {
            Debug.Log("InitializePurchasingInitializePurchasingInitializePurchasing");
            // 初期化済みだったら無視
            if (IsInitialized()) return;		

			// The Google Play key and all four product definitions must be on the builder before
			// UnityPurchasing.Initialize reads it; the result arrives later through OnInitialized
			// or OnInitializeFailed.
			var module = StandardPurchasingModule.Instance();

			// StoreListenerで各イベントを受け取るので、用途に合わせて下さい。
			var builder = ConfigurationBuilder.Instance(module);
			builder.Configure<IGooglePlayConfiguration>().SetPublicKey(SetPublicKey);

			// 各アイテムの設定
			builder.AddProduct(noconsumable_item_1, ProductType.NonConsumable, new IDs {
				{ noconsumable_itemID_01, AppleAppStore.Name, GooglePlay.Name },
			});

            builder.AddProduct(noconsumable_item_2, ProductType.NonConsumable, new IDs {
                { noconsumable_itemID_02, AppleAppStore.Name, GooglePlay.Name },
            });

            builder.AddProduct(noconsumable_item_3, ProductType.NonConsumable, new IDs {
                { noconsumable_itemID_03, AppleAppStore.Name, GooglePlay.Name },
            });

            builder.AddProduct(noconsumable_item_4, ProductType.NonConsumable, new IDs {
                { noconsumable_itemID_04, AppleAppStore.Name, GooglePlay.Name },
            });

            // 初期化開始
            UnityPurchasing.Initialize(this, builder);
		}

		/// <summary>
		/// 購入出来る状態かどうか
		/// </summary>
		private bool IsInitialized() {
            Debug.Log("IsInitializedIsInitializedIsInitialized");
            // Both must be set, and OnInitialized assigns them together, so before that callback
            // this is false and RestorePurchases does nothing.
            return m_StoreController != null && m_StoreExtensionProvider != null;
		}

		/// <summary>
		/// 消費型を購入
		/// </summary>
		public void BuyConsumable() {
		}

		/// <summary>
		/// 非消費型を購入
		/// </summary>
		public void BuyNonConsumable() {
		}

		/// <summary>
		/// サブスクリプション型を購入
		/// </summary>
		public void BuySubscription() {
		}


        /// <summary>
        /// Only the first array element is used; an empty array throws IndexOutOfRangeException at
        /// sArry[0].
        /// </summary>
        public void buyProduct(string[] sArry)
        {
            BuyProductID(sArry[0]); 
        }

		/// <summary>
		/// 指定したプロダクトIDの商品を購入
		/// </summary>
		private void BuyProductID(string productId) {

            // The checks are separate ifs, but the four ids differ, so at most one matches. The
            // bundle id grants both AppManager flags and records all four PPManager keys,
            // including allactive.
            if (string.Equals(productId, noconsumable_item_1, StringComparison.Ordinal))
            {
                AppManager.instance.bkakinSkipBtn = true;
                AppManager.instance.bkakinNoAd = true;
                AdsManager.instance.Set_AdsView(false);


                PPManager.instance.setPPPurchase("allactive");
                PPManager.instance.setPPPurchase("skipactive");
                PPManager.instance.setPPPurchase("noadactive");
                PPManager.instance.setPPPurchase("kokuhakuactive");
            }

            // The single skip item sets only bkakinSkipBtn and records skipactive; it leaves ad
            // settings alone.
            if (string.Equals(productId, noconsumable_item_2, StringComparison.Ordinal))
            {
                AppManager.instance.bkakinSkipBtn = true;
                PPManager.instance.setPPPurchase("skipactive");
            }
            if (string.Equals(productId, noconsumable_item_3, StringComparison.Ordinal))
            {
                AppManager.instance.bkakinNoAd = true;
                AdsManager.instance.Set_AdsView(false);
                PPManager.instance.setPPPurchase("noadactive");
            }
            // The fourth item changes no AppManager flag; it is only recorded through PPManager.
            if (string.Equals(productId, noconsumable_item_4, StringComparison.Ordinal))
            {
                PPManager.instance.setPPPurchase("kokuhakuactive");
            }


            // The menu is found by its instantiated name; if it is not open, the flags above are
            // still recorded and only the button covers are skipped.
            GameObject ikiniki = GameObject.Find("kakinMenu(Clone)");

            if (ikiniki == null)
            {
                return;
            }


            // The first button is covered either when the bundle was bought or when all three
            // single items were bought separately.
            if (PPManager.instance.getPPPurchase("allactive") == "1" || 
                ((PPManager.instance.getPPPurchase("skipactive")=="1")&& (PPManager.instance.getPPPurchase("noadactive")=="1")&& (PPManager.instance.getPPPurchase("kokuhakuactive")=="1")))
            {
                ikiniki.transform.Find("kakinbutton1/price/kakinbuttonkabuse1").gameObject.SetActive(true);
            }
            // Each single button's cover depends only on its own recorded key, so buying the
            // bundle, which records all four keys, covers every button.
            if(PPManager.instance.getPPPurchase("noadactive") == "1")
            {
                ikiniki.transform.Find("kakinbutton3/price/kakinbuttonkabuse3").gameObject.SetActive(true);
            }
            if (PPManager.instance.getPPPurchase("skipactive") == "1")
            {
                ikiniki.transform.Find("kakinbutton2/price/kakinbuttonkabuse2").gameObject.SetActive(true);
            }
            if (PPManager.instance.getPPPurchase("kokuhakuactive") == "1")
            {
                ikiniki.transform.Find("kakinbutton4/price/kakinbuttonkabuse4").gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// リストア
        /// </summary>
        public void RestorePurchases() {
			// 初期化されていない時はスルー
			if (!IsInitialized()) {
				return;
			}

			// Apple向けの処理
			if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer) {
				// リストア開始
				var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
				apple.RestoreTransactions((result) => {
				});
			} else {
			}
        }

		/// <summary>
		/// 初期化成功
		/// </summary>
		public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
			// Saving these makes IsInitialized return true, which lets RestorePurchases proceed.
			m_StoreController = controller;
			m_StoreExtensionProvider = extensions;

            // Prices are read by position in products.all; four entries must be present, otherwise
            // indexing throws.
            AppManager.instance.strItem1Price = controller.products.all[0].metadata.localizedPriceString;
            AppManager.instance.strItem2Price = controller.products.all[1].metadata.localizedPriceString;
            AppManager.instance.strItem3Price = controller.products.all[2].metadata.localizedPriceString;
            AppManager.instance.strItem4Price = controller.products.all[3].metadata.localizedPriceString;
		}

		/// <summary>
		/// 初期化失敗
		/// </summary>
		public void OnInitializeFailed(InitializationFailureReason error) {
		}

		/// <summary>
		/// 購入処理
		/// </summary>
		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args) {


            // Uses the same id-to-unlock mapping as BuyProductID, but the bundle and no-ad cases
            // also call AdsManager.ctrlShowBanner with 2 and then 1.
            if (string.Equals(args.purchasedProduct.definition.id, noconsumable_item_1, StringComparison.Ordinal))
            {

                AppManager.instance.bkakinSkipBtn = true;
                AppManager.instance.bkakinNoAd = true;
                AdsManager.instance.Set_AdsView(false);

                PPManager.instance.setPPPurchase("allactive");
                PPManager.instance.setPPPurchase("skipactive");
                PPManager.instance.setPPPurchase("noadactive");
                PPManager.instance.setPPPurchase("kokuhakuactive");
                AdsManager.instance.ctrlShowBanner(2);
                AdsManager.instance.ctrlShowBanner(1);
            }

            if (string.Equals(args.purchasedProduct.definition.id, noconsumable_item_2, StringComparison.Ordinal))
            {
                AppManager.instance.bkakinSkipBtn = true;
                PPManager.instance.setPPPurchase("skipactive");
            }

            if (string.Equals(args.purchasedProduct.definition.id, noconsumable_item_3, StringComparison.Ordinal))
            {
                AppManager.instance.bkakinNoAd = true;
                AdsManager.instance.Set_AdsView(false);
                PPManager.instance.setPPPurchase("noadactive");
                AdsManager.instance.ctrlShowBanner(2);
                AdsManager.instance.ctrlShowBanner(1);
            }

            if (string.Equals(args.purchasedProduct.definition.id, noconsumable_item_4, StringComparison.Ordinal))
            {
                PPManager.instance.setPPPurchase("kokuhakuactive");
            }



            GameObject ikiniki = GameObject.Find("kakinMenu(Clone)");

            if (ikiniki == null)
            {
                // Complete is returned even when the menu is not open, so the store treats the
                // purchase as delivered once the flags above are written.
                return PurchaseProcessingResult.Complete;
            }


            if (PPManager.instance.getPPPurchase("allactive") == "1" ||
                ((PPManager.instance.getPPPurchase("skipactive") == "1") && (PPManager.instance.getPPPurchase("noadactive") == "1") && (PPManager.instance.getPPPurchase("kokuhakuactive") == "1")))
            {
                ikiniki.transform.Find("kakinbutton1/price/kakinbuttonkabuse1").gameObject.SetActive(true);

            }
            if (PPManager.instance.getPPPurchase("noadactive") == "1")
            {
                ikiniki.transform.Find("kakinbutton3/price/kakinbuttonkabuse3").gameObject.SetActive(true);

            }
            if (PPManager.instance.getPPPurchase("skipactive") == "1")
            {
                ikiniki.transform.Find("kakinbutton2/price/kakinbuttonkabuse2").gameObject.SetActive(true);

            }
            if (PPManager.instance.getPPPurchase("kokuhakuactive") == "1")
            {
                ikiniki.transform.Find("kakinbutton4/price/kakinbuttonkabuse4").gameObject.SetActive(true);

            }

			// Returning Complete tells Unity IAP the purchase is finished, so it is not delivered
			// to ProcessPurchase again.
			return PurchaseProcessingResult.Complete;
		}

		/// <summary>
		/// 購入失敗
		/// </summary>
		public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason) {
		}
    }

}
