/*
 * Handles Unity IAP for a single non-consumable no-ads product. On Android with network access,
 * Init starts UnityPurchasing unless a store controller is already held. OnInitialized compares
 * the product's receipt with the one saved in PlayerPrefs under "NoAds" to restore the flag.
 * ProcessPurchase saves a new receipt, turns the flag on, grants 50 hint points and refreshes the
 * status text through GameMgr. BuyNoAds returns early when the flag is already on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    #region vars

    /// <summary>
    /// These are static, so they are shared by every instance. Once set by OnInitialized, they make
    /// IsInitialized true for later callers.
    /// </summary>
    static IStoreController m_StoreController;
    static IExtensionProvider m_StoreExtensionProvider;

    private bool m_IsGooglePlayStoreSelected;

    private List<string> listLog = new List<string>();
    #endregion

    private string AppName = "Light & Power Line";
    private string TitleName = "remove ads +50 hint point";

    public static string PRODUCT_NO_ADS = "lightandpowerline_noads";

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public void Init()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return;
            }
            // This stops a second UnityPurchasing.Initialize while a controller is held;
            // InitializePurchasing repeats the check through IsInitialized.
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }
    }

    public void InitializePurchasing()
    {
		if (IsInitialized()) {return;}
		var module = StandardPurchasingModule.Instance();

		var builder = ConfigurationBuilder.Instance(module);
		builder.AddProduct(PRODUCT_NO_ADS, ProductType.NonConsumable);
		m_IsGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android && module.androidStore == AndroidStore.GooglePlay;

		UnityPurchasing.Initialize (this,builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyNoAds()
    {
        if (GameMgr.GetInstance().AdsMgrCS.bNoAds_)
        {
            return;
        }
        BuyProductID(PRODUCT_NO_ADS);
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product);
            }
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            return;
        }
        
        // Restoring runs only on Apple platforms; elsewhere this method does nothing.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
            });
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // The product is matched by its localized store title, built from TitleName and AppName,
        // not by product id.
        foreach (var item in controller.products.all)
        {
            if (item.availableToPurchase)
            {
                string testItemTitle = TitleName + " (" + AppName + ")";

                if (item.metadata.localizedTitle == testItemTitle)
                {
                    // A receipt shorter than 6 characters counts as no purchase, and the flag is
                    // turned off.
                    if (item.receipt.Length >= 6)
                    {
                        string str = PlayerPrefs.GetString("NoAds");

                        // A saved receipt longer than 6 characters restores the flag only if it
                        // equals the current receipt, and grants no points. A saved value of 6
                        // characters or fewer, such as the empty default when the key is missing,
                        // takes the else path instead.
                        if (str.Length > 6)
                        {
                            if (PlayerPrefs.GetString("NoAds") == item.receipt)
                            {//기종변경되서 불러왔을때.
                                GameMgr.GetInstance().AdsMgrCS.bNoAds_ = true;
                                GameMgr.GetInstance().SceneCS.광고변수상태문자출력();
                            }
                        }
                        else
                        {
                            // The receipt is saved and 50 hint points are granted. Reading the
                            // value back then confirms the save before the flag is turned on.
                            PlayerPrefs.SetString("NoAds", item.receipt);
                            GameMgr.GetInstance().AdsMgrCS.힌트포인트_세팅및저장(50);
                            if (PlayerPrefs.GetString("NoAds") == item.receipt)
                            {
                                GameMgr.GetInstance().AdsMgrCS.bNoAds_ = true;
                                GameMgr.GetInstance().SceneCS.광고변수상태문자출력();
                            }
                        }
                    }
                    else
                    {
                        GameMgr.GetInstance().AdsMgrCS.bNoAds_ = false;
                        GameMgr.GetInstance().SceneCS.광고변수상태문자출력();
                    }
                }
            }
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The product id is matched exactly with an ordinal comparison.
        if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_NO_ADS, StringComparison.Ordinal))
        {
            PlayerPrefs.SetString("NoAds", args.purchasedProduct.receipt);

            if (PlayerPrefs.GetString("NoAds") == args.purchasedProduct.receipt)
            {
                GameMgr.GetInstance().AdsMgrCS.bNoAds_ = true;
                GameMgr.GetInstance().AdsMgrCS.힌트포인트_세팅및저장(50);
                GameMgr.GetInstance().SceneCS.광고변수상태문자출력();
            }
        }

        // Complete is returned for every product, including ids other than the no-ads one, which
        // tells Unity IAP the transaction is finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
    }

    string listLogAdd(string str)
    {
        return str;
    }
}
