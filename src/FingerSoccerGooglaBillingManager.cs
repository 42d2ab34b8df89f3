/*
 * Holds the reward-ad and paid-gold item tables and runs Google Play in-app purchases for the paid
 * items. InitItemData must run first, because every other method reads PurchaseItemTableDataArr or
 * FreeGoldItemTableDataArr. InitSettingGoogleBillingDatas then registers each product ID,
 * subscribes the purchase and consume handlers, and connects; the connect and product-retrieval
 * callbacks chain and finally set IsInited. A buy goes Purchase, OnProductPurchased, Consume,
 * OnProductConsumed, PurchaseItemSuccess, so gold is credited only after a successful consume.
 * Products already owned when the store loads are consumed in UpdateStoreData, which credits them
 * through the same consume path.
 */
using UnityEngine;

public class FingerSoccerGooglaBillingManager : Singleton_Mono<FingerSoccerGooglaBillingManager>
{
    /// <summary>
    /// Static and null until InitItemData runs; the lookup methods index them without a null check.
    /// </summary>
    public static FreeGoldItemTableData[] FreeGoldItemTableDataArr;
    public static PurchaseItemTableData[] PurchaseItemTableDataArr;


    /// <summary>
    /// Each flag only turns true and is never reset, so each guarded step runs once per instance.
    /// </summary>
    bool m_isItemInit;
    bool m_IsInited;
    bool m_ISListnersAdded;
    /// <summary>
    /// Builds both tables once. PurchaseDollerPrice values are computed here from the sale percent
    /// at call time, so a later change to that percent does not update them.
    /// </summary>
    public void InitItemData()
    {
        if (m_isItemInit)
            return;

        m_isItemInit = true;

        FreeGoldItemTableDataArr = new FreeGoldItemTableData[]
        {
           new FreeGoldItemTableData()
            {
                 ItemType = E_FreeGoldItemType.GoogleADMob,
                 Name="골드500",
                 Descript = "골드500",
                 BTNLabel ="U_AD",
                 ThumString ="img_AD01",
                 AddGoldCount = 200,
            },
            new FreeGoldItemTableData()
            {
                 ItemType = E_FreeGoldItemType.ADColony,
                 Name="골드500",
                 Descript = "골드500",
                 BTNLabel ="U_AD",
                 ThumString ="img_AD01",
                 AddGoldCount = 200,
            },
            new FreeGoldItemTableData()
            {
                 ItemType = E_FreeGoldItemType.Vungle,
                 Name="골드500",
                 Descript = " 골드500",
                 BTNLabel ="U_AD",
                 ThumString ="img_AD01",
                 AddGoldCount = 200,
            },
              new FreeGoldItemTableData()
            {
                 ItemType = E_FreeGoldItemType.DownLoad_Type01,
                 Name="골드500",
                 Descript = "U_게임다운로드보상 골드500",
                 BTNLabel ="U_DownLoad",
                 ThumString ="img_AD02",
                 AddGoldCount = 200,
                DownURL = "\u200Bhttp://play.google.com/store/apps/dev?id=DEVELOPER_ID"
            },
              new FreeGoldItemTableData()
            {
                 ItemType = E_FreeGoldItemType.DownLoad_Type02,
                 Name="골드500",
                 Descript = "U_게임다운로드보상 골드500",
                 BTNLabel ="U_DownLoad",
                 ThumString ="img_AD02",
                 AddGoldCount = 200,
                DownURL = "\u200Bhttp://play.google.com/store/apps/dev?id=DEVELOPER_ID"
            },

        };

        // Each PurchaseGoogleUID is distinct, so the UID lookups and the SKU loops below match at
        // most one entry.
        PurchaseItemTableDataArr = new PurchaseItemTableData[]
        {

        new PurchaseItemTableData()
            {
                 ItemType = E_PurchaseItemType.GoldBuyType_1000,
                 Name="골드1000",
                 Descript = "마나50개",
                 BTNLabel ="1000원",
                 ThumString ="icon_spoon04",
                 AddGoldCount = 1000,
                //유료
                PurchaseGoogleUID = "fs_gold_1",
                DefaultAddGoldCount = 1000,
                PurchaseDollerPrice = Getpercent(1000),
            },


           new PurchaseItemTableData()
            {
                 ItemType = E_PurchaseItemType.GoldBuyType_5000,
                 Name="골드5000",
                 Descript = "마나100개",
                 BTNLabel ="2000원",
                 ThumString ="icon_spoon03",
                 AddGoldCount = 5500,
                //유료
                PurchaseGoogleUID = "fs_gold_2",
                DefaultAddGoldCount = 5000,
                 PurchaseDollerPrice = Getpercent(5500),
            },

             new PurchaseItemTableData()
            {
                 ItemType = E_PurchaseItemType.GoldBuyType_10000,
                 Name="골드10000",
                 Descript = "골드마나5개",
                 BTNLabel ="3000원",
                 ThumString ="icon_spoon02",
                 AddGoldCount = 12000,
                //유료
                PurchaseGoogleUID = "fs_gold_3",
                DefaultAddGoldCount = 10000,
                 PurchaseDollerPrice = Getpercent(12000),
                 PurchaseBeltType = E_PurchaseBeltType.Hot,
            },


            new PurchaseItemTableData()
            {
                 ItemType = E_PurchaseItemType.GoldBuyType_30000,
                 Name="골드30000",
                 Descript = "골드마나5개",
                 BTNLabel ="3000원",
                 ThumString ="icon_spoon02",
                 AddGoldCount = 39000,
                //유료
                PurchaseGoogleUID = "fs_gold_4",
                DefaultAddGoldCount = 30000,
               PurchaseDollerPrice = Getpercent(39000),
            },
           
        


        new PurchaseItemTableData()
            {
                 ItemType = E_PurchaseItemType.GoldBuyType_100000,
                 Name="골드100000",
                 Descript = "골드마나5개",
                 BTNLabel ="3000원",
                 ThumString ="icon_spoon02",
                 AddGoldCount = 150000,
                //유료
                PurchaseGoogleUID = "fs_gold_6",
                DefaultAddGoldCount = 100000,
                 PurchaseDollerPrice = Getpercent(150000),
                PurchaseBeltType = E_PurchaseBeltType.Best,
            },
        };


    }


    /// <summary>
    /// Returns the given share of a value: value times the sale percent divided by 100, truncated.
    /// For example, with a sale percent of "20", Getpercent(5500) gives 5500 * 20 * 0.01 = 1100. It
    /// returns 0 when SpringComsManager.instance is null.
    /// </summary>
    public static int Getpercent(int defaultvalue_)
    {
        if(null == SpringComsManager.instance)
        {
            Debug.Log("여기타냐?");
            return 0; //스프링은 0으로.
        }

        // int.Parse throws a FormatException if GetSalePercent returns text that is not an
        // integer.
        return (int)(defaultvalue_ * int.Parse(SpringComsManager.GetI.GetSalePercent()) * 0.01f);
    }


    /// <summary>
    /// Returns the value plus its sale-percent share. For example, with "10", GetCalcuLast(5500)
    /// gives 5500 + 550 = 6050. Note that it returns 0, not the value itself, when
    /// SpringComsManager.instance is null.
    /// </summary>
    static int GetCalcuLast(int defaultvalue_)
    {
        if(null == SpringComsManager.instance)
            return 0; //스프링은 0으로.

        return (int)(defaultvalue_ + defaultvalue_ * int.Parse(SpringComsManager.GetI.GetSalePercent()) * 0.01f);
    }

    /// <summary>
    /// Instance wrapper over GetCalcuLast; PurchaseItemSuccess uses it to turn AddGoldCount into
    /// the credited gold.
    /// </summary>
    public int GetpercentLast(int defaultvalue_)
    {
        return GetCalcuLast(defaultvalue_);
    }

    /// <summary>
    /// Linear search returning the first entry of the given type; it logs an error and returns null
    /// when none matches.
    /// </summary>
    public FreeGoldItemTableData GetFreeItemTableData(E_FreeGoldItemType p_itemtype)
    {
        for(int i = 0, count = FreeGoldItemTableDataArr.Length; i < count; i++)
        {
            if(FreeGoldItemTableDataArr[i].ItemType == p_itemtype)
            {
                return FreeGoldItemTableDataArr[i]; 
            }
        }

        Debug.LogErrorFormat("Get FreeGoldTableData Null : {0}",p_itemtype);
        return null;
    }


    /// <summary>
    /// Same first-match search over the paid table; callers must handle the null it returns for an
    /// unknown type.
    /// </summary>
    public PurchaseItemTableData GetPurchaseItemTableData(E_PurchaseItemType p_itemtype)
    {
        for (int i = 0, count = PurchaseItemTableDataArr.Length; i < count; i++)
        {
            if (PurchaseItemTableDataArr[i].ItemType == p_itemtype)
            {
                return PurchaseItemTableDataArr[i];

            }
        }

        Debug.LogErrorFormat("GetPurchaseItemTableData Table Data : {0}",p_itemtype);
        return null;
    }

    //Google UID
    public PurchaseItemTableData GetPurchaseItemTableDataUID(string p_uid)
    {
        // Null or empty IDs return null without logging; otherwise it searches by exact,
        // case-sensitive string match.
        if (string.IsNullOrEmpty(p_uid))
            return null;

        for (int i = 0, count = PurchaseItemTableDataArr.Length; i < count; i++)
        {
            if (PurchaseItemTableDataArr[i].PurchaseGoogleUID == p_uid)
            {
                return PurchaseItemTableDataArr[i];

            }
        }

        Debug.LogErrorFormat("PurchaseItem Table Data : {0}", p_uid);
        return null;
    }

    /// <summary>
    /// Entry point for a buy button. An unknown type shows a localized error box and starts no
    /// purchase.
    /// </summary>
    public void SetPurchaseItemClick(E_PurchaseItemType p_purchitemtype)
    {
        var purchitemtabledata = GetPurchaseItemTableData(p_purchitemtype);
        if (purchitemtabledata == null)
        {
            string contents = SmartLocalization.LanguageM.GetTextValue("Purchase Item Null");
            string title = SmartLocalization.LanguageM.GetTextValue("Error");

            ModalTopCanvas.OKBGMessageBoxShow(contents, title);
            return;
        }

        // This only starts the store flow; gold arrives later through OnProductConsumed.
        Purchase(purchitemtabledata.PurchaseGoogleUID);
        //실제 현금 결제 
    }
    /// <summary>
    /// True only after billing connected and product details loaded successfully.
    /// </summary>
    public bool IsInited
    {
        get { return m_IsInited;  }
    }
    #region 인앱 구매 부분 
    public void InitSettingGoogleBillingDatas()
    {
        // Guards against adding products and subscribing the handlers twice, which would run each
        // callback twice per event and credit gold twice.
        if (m_ISListnersAdded)
            return;

        // Every paid item's UID is registered before Connect, so the inventory retrieved after
        // connecting covers the whole table.
        for (int i = 0; i < PurchaseItemTableDataArr.Length; i++)
        {
            AndroidInAppPurchaseManager.Client.AddProduct(PurchaseItemTableDataArr[i].PurchaseGoogleUID);
        }
        
        AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
        AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;

        // OnBillingConnected removes itself after the first result, so a later Connect would get
        // no handler.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
        
        // Connect to Billing Client
        AndroidInAppPurchaseManager.Client.Connect();
        // Set after Connect is called, not when it succeeds; a failed connection leaves this true
        // and IsInited false, and this method will not retry.
        m_ISListnersAdded = true;
    }

    /// <summary>
    /// SKU is passed through unchecked; success or failure comes back through OnProductPurchased.
    /// </summary>
    public void Purchase(string SKU)
    {
        Debug.LogFormat("Billing OnPurchase : {0}", SKU);
        AndroidInAppPurchaseManager.Client.Purchase(SKU);
    }
    /// <summary>
    /// The result comes back through OnProductConsumed, which is where gold is added.
    /// </summary>
    public void Consume(string SKU)
    {
        Debug.LogFormat("Billing Consume : {0}", SKU);
        AndroidInAppPurchaseManager.Client.Consume(SKU);
    }

    void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        Debug.LogFormat(" ---->  OnProcessingPurchasedProduct data : {0}", purchase.SKU);

        if (purchase.Signature != string.Empty)
            Debug.LogFormat(" ---->  OnProcessingPurchasedProduct data 2 : {0}, {1}, {2}, {3}, {4}" , purchase.Signature , purchase.Token, purchase.PackageName, purchase.OrderId, purchase.OriginalJson);

        int count = PurchaseItemTableDataArr.Length;
        bool finded = false;

        // A matched purchase is consumed here instead of credited; crediting waits for the consume
        // callback.
        for (int i = 0; i < count; i++)
        {
            if (purchase.SKU == PurchaseItemTableDataArr[i].PurchaseGoogleUID)
            {
                Consume(PurchaseItemTableDataArr[i].PurchaseGoogleUID);
                finded = true;
            }
               
        }

        // The retry lookup uses the same comparison as the loop, so it also finds nothing and
        // PurchItemFail receives null and only logs.
        if(finded == false)
        {
            Debug.LogErrorFormat("OnProcessingPurchasedProduct Null Type : {0}", purchase.SKU);

            PurchaseItemTableData purchaseitemtabledata = GetPurchaseItemTableDataUID(purchase.SKU);
            PurchItemFail(purchaseitemtabledata);
        }
    }

    /// <summary>
    /// Credits AddGoldCount plus its sale-percent bonus, e.g. 12000 becomes 13200 at 10 percent. It
    /// then refreshes two gold labels through csStatic, which must already exist.
    /// </summary>
    protected void PurchaseItemSuccess(PurchaseItemTableData p_purchseitemtabledata)
    {
        PlayerDataManager.GetI.AddNSubGold(GetpercentLast(p_purchseitemtabledata.AddGoldCount), true);
        
        csStatic.instance.ui.BuyGoldPanelUICom.UpdateBuyGoldPanelUIComGoldLabel();
        csStatic.instance.ui._PlayingUI.MemBuyItemPanel.RefreshGold();

    }

    /// <summary>
    /// Only logs when the item is null; a non-null item gets no handling here.
    /// </summary>
    protected void PurchItemFail(PurchaseItemTableData p_purchseitemtabledata)
    {
        if (p_purchseitemtabledata == null)
        {
            Debug.LogErrorFormat("PurchItemFail : ");
            return;
        }
    }

    /// <summary>
    /// Credits gold for the consumed SKU. Since the store flow reports each consume once, each
    /// matching consume adds gold once.
    /// </summary>
    void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        Debug.LogFormat(" ----> OnProcessingConsumeProduct data : {0}",  purchase.SKU);

        //Add Gold~!
        int count = PurchaseItemTableDataArr.Length;
        bool finded = false;


        for (int i = 0; i < count; i++)
        {
            if (purchase.SKU == PurchaseItemTableDataArr[i].PurchaseGoogleUID)
            {
                finded = true;
                PurchaseItemSuccess(PurchaseItemTableDataArr[i]);
            }
        }

        if(finded == false)
        {
            Debug.LogErrorFormat(" OnProcessingConsumeProduct Fail : {0}", purchase.SKU);

            PurchaseItemTableData purchaseitemtabledata = GetPurchaseItemTableDataUID(purchase.SKU);
            PurchItemFail(purchaseitemtabledata);
        }
    }
    /// <summary>
    /// Purchase-step callback. Only success moves on to consuming; failure shows a native Android
    /// message and nothing is credited.
    /// </summary>
    void OnProductPurchased(BillingResult result)
    {
        if (result.IsSuccess)
        {
            OnProcessingPurchasedProduct(result.Purchase);
        }
        else
        {
            AndroidMessage.Create("Product Purchase Failed", result.Response.ToString() + " " + result.Message);
        }
        Debug.Log("---->  Purchased Responce: " + result.Response.ToString() + " " + result.Message);

        // result.Purchase is checked for null here only for the detailed log; the success branch
        // above passes it on without a check.
        if(result.Purchase != null)
        {
            Debug.LogFormat("---->  Purchased Responce 2 : order:{0}, json:{1}, packagename:{2}, signatur:{3}, SKU:{4}, State:{5}, Time:{6}, Token:{7}, Payload:{8} "
                , result.Purchase.OrderId, result.Purchase.OriginalJson, result.Purchase.PackageName, result.Purchase.Signature, result.Purchase.SKU, result.Purchase.State, result.Purchase.Time
                ,result.Purchase.Token, result.Purchase.DeveloperPayload);

        }
    }
    
    /// <summary>
    /// Consume-step callback; a failure here leaves the purchase unconsumed and no gold is
    /// credited.
    /// </summary>
    void OnProductConsumed(BillingResult result)
    {
        if(result.Purchase != null)
        {
            Debug.LogFormat(" OnProductConsumed : {0}, {1}, {2}, {3}, {4}", result.Purchase.OriginalJson, result.Purchase.OrderId, result.Purchase.SKU, result.Purchase.Signature, result.Purchase.Token);
        }

        if (result.IsSuccess)
        {
            OnProcessingConsumeProduct(result.Purchase);
        }
        else {
            AndroidMessage.Create("Product Cousume Failed", result.Response.ToString() + " " + result.Message);
        }

        Debug.Log("---->  Cousume Responce: " + result.Response.ToString() + " " + result.Message);
    }

    /// <summary>
    /// Runs once per connect attempt. Product retrieval is requested only if the connection
    /// succeeded.
    /// </summary>
    void OnBillingConnected(BillingResult result)
    {


        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

        if (result.IsSuccess)
        {
            // The handler is subscribed before the request is made so that the finished event is
            // not missed.
            AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
            AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
        }

        Debug.Log("-----------------------Connection Responce: " + result.Response.ToString() + " " + result.Message);

    }

    /// <summary>
    /// Completes initialization. On failure IsInited stays false and a native message shows the
    /// response.
    /// </summary>
    protected void OnRetrieveProductsFinised(BillingResult result)
    {
        // Unsubscribes itself first so that a later retrieval cannot run this handler again.
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
        if (result.IsSuccess)
        {
            UpdateStoreData();

            m_IsInited = true;
            }
        else
        {
            AndroidMessage.Create("----> Connection Responce", result.Response.ToString() + " " + result.Message);
        }
    }

    /// <summary>
    /// Logs the loaded product titles and then consumes any table product the inventory still marks
    /// as purchased, so the gold is credited through OnProductConsumed.
    /// </summary>
    void UpdateStoreData()
    {

        foreach (GoogleProductTemplate p in AndroidInAppPurchaseManager.Client.Inventory.Products)
        {
            Debug.Log("---->  Loaded product: " + p.Title);
        }

        for (int i = 0; i < PurchaseItemTableDataArr.Length; i++)
        {
            if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(PurchaseItemTableDataArr[i].PurchaseGoogleUID))
            {
                Consume(PurchaseItemTableDataArr[i].PurchaseGoogleUID);
            }
           
        }
    }
    #endregion



    void Start()
    {
    }
}
