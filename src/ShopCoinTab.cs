/*
 * Runs the coin tab of the shop: on its first enable it registers itself as the shared instance,
 * shows or hides the gift, no-ads and video panels from saved purchase flags, and picks a price
 * label from the gift SKU's currency. A purchase button must first pass itself to
 * ButtonEvent_LastClickBtnPurchase. ButtonEvent_Purchase then sends tracking, installs a
 * completion callback and starts the store purchase. On success, OnShopPurchaseSuccess grants
 * coins and bundle flags and refreshes the panels. A rewarded video grants 100 coins, and both
 * reward paths run ShowGetCoinAnimation from the pressed button's position.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Shop coin tab.
/// </summary>
public class ShopCoinTab : MonoBehaviour
{
    /// <summary>
    /// Assigned only on the first enable and never cleared here.
    /// </summary>
    public static ShopCoinTab Instance { get; private set; }
    
	public RectTransform ViewportRectTransform;
    public Text Label_NowAds_Default;
    public Button Btn_VideoCoin;
    public GameObject Root_NoAds;
    public GameObject Root_SuperGift;
    public Button Btn_NoAds;
	/// <summary>
	/// Makes the setup in OnEnable run once, so later enables keep the panel states already set
	/// rather than re-reading the flags.
	/// </summary>
	bool b_IsInit;
	GameObject m_LastClickBtnPurchase;
    
    public CoinAnimation Obj_CoinAnime;
    public Transform Root_CoinAnime;

    public GameObject coinIcon;
    public Text lblCoinCount;

    public GameObject Root_RemoveAdAndWatchVideo;

    private void Awake()
    {
        DoUIAdaption();
    }

    private void DoUIAdaption()
    {
        if (Common.IsIphoneXSeries())
        {
            // A negative y in offsetMin pushes the viewport's bottom edge 80 units below its
            // anchors on these devices.
            ViewportRectTransform.offsetMin = new Vector2(0, -80);
        }
    }
     
	private void OnEnable()
	{
		if (b_IsInit)
			return;

        Instance = this;

        Root_SuperGift.SetActive(!GameData.GetSuperGift());
        
        // Before no-ads is owned, the combined remove-ads/video root shows and the standalone
        // video button hides; after purchase this swaps.
        Root_RemoveAdAndWatchVideo.SetActive(!GameData.GetNoAds());
        Btn_VideoCoin.gameObject.SetActive(!Root_RemoveAdAndWatchVideo.activeSelf);
        Root_NoAds.SetActive(!Root_RemoveAdAndWatchVideo.activeSelf && !GameData.GetNoAds());

		// Only the currency code is read: "CNY" selects the yuan text, and any other code selects
		// the dollar text, whatever the SKU's actual price.
		IapManager.SkuInfo info = IapManager.GetSkuInfo (StoreTemplate.Tem ("SuperGift").IapId);
        if (info.currency == "CNY")
		{
			Label_NowAds_Default.text = "￥ 30";
		}
		else
		{
			Label_NowAds_Default.text = "$ 4.99"; 
		}
        b_IsInit = true;
	}
    
	void OnDestroy()
	{
	}
        
    /// <summary>
    /// Must be called before a purchase or video completes, because the reward animation reads this
    /// object's position and, for video, its "Text/Coin" child.
    /// </summary>
    public void ButtonEvent_LastClickBtnPurchase(GameObject go)
	{
		m_LastClickBtnPurchase = go;
	}

    public void ButtonEvent_Purchase(string key)
	{
        Debug.Log("Goto IAP Source: " + ShopDialog.Instance.IAPSource);

        // Set first so the tracking events below carry the current maximum playable level.
        RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
        StoreTemplate storeTem = StoreTemplate.Tem(key);

        // Each key chooses its tracking source, and the four coin packs share one; unknown keys
        // send nothing but still purchase.
        switch (key)
        {
            case "SuperGift":
				//iap邀请
				RenveVanHelper.Track("iap", new object[]{RenveVanHelper.IapComeFrom.ClickIapView, string.Empty, 1});
                break;
			case "Coin900":
			case "Coin5000":
			case "Coin11000":
			case "Coin24000":
                RenveVanHelper.Track("iap", new object[]{RenveVanHelper.IapComeFrom.ClickAddCoins, string.Empty, 1});
                break;
            case "NoAds":
                //iap邀请
                RenveVanHelper.Track("iap", new object[]{RenveVanHelper.IapComeFrom.ClickRemoveAds, string.Empty, 1});
                break;
            default:
                break;
        }
        // The delegate is one static slot replaced on every call, so a completion credits the key
        // of the most recent purchase started. A repeated purchase still grants the reward, but
        // only a fresh success sends pay tracking; other results do nothing here.
        IapManager.purchaseFinishDelegate = (string sku, IapManager.IapResult result) =>
		{
            if (result == IapManager.IapResult.Success || result == IapManager.IapResult.RepeatedPurchase)
            {
                OnShopPurchaseSuccess(key);
                if (result == IapManager.IapResult.Success)
                {
                    IapManager.SkuInfo skuInfo = IapManager.GetSkuInfo(sku);
                    // For example, a numeric price of 4.99 in USD becomes 4.99 × 100 ≈ 498.99997,
                    // which Convert.ToInt32 rounds to 499, giving "499.USD".
                    string pricePoint = System.Convert.ToInt32(System.Convert.ToSingle(skuInfo.numericPrice, System.Globalization.CultureInfo.InvariantCulture) * 100).ToString() + "." + skuInfo.currency;
                    RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
                    RenveVanHelper.Track("iap", new object[] { RenveVanHelper.IapComeFrom.BuyingOrUsesItem, string.Empty, 1 });
                    RenveVanHelper.Track("pay", new object[] { 1, skuInfo.identifier, pricePoint });
                }
            }
		};
        // Started only after the callback is set, so the result has a handler.
        IapManager.InAppPurchase(storeTem.IapId);
		Common.PlaySoundEffect("Common:button");
	}

    public void ButtonEvent_VidoeCoin()
	{		
		AdsManager.ShowRewardAds(AdsManager.ERewardVideoType.Shop, (success) =>
		{
			if (success)
			{
				Vector3 pos = m_LastClickBtnPurchase.transform.Find("Text/Coin").position;
                // The coroutine reads the gold count before its first yield, so starting it before
                // ModGoldCount makes the label count up from the old total.
                StartCoroutine(ShowGetCoinAnimation(100, pos));
				GameData.ModGoldCount(100);
                Common.s_preShowChartBoost = Time.realtimeSinceStartup;
			}
		});
        
        Common.PlaySoundEffect("Common:button");
	}
    
	public void OnShopPurchaseSuccess(string key)
    {
		StoreTemplate storeTem = StoreTemplate.Tem(key);
		if (storeTem != null)
		{
            // The same ordering as the video reward applies: the animation starts before the coins
            // are added.
            StartCoroutine(ShowGetCoinAnimation(storeTem.GetCoin, m_LastClickBtnPurchase.transform.position));
			GameData.ModGoldCount(storeTem.GetCoin);
            // The gift bundle also grants no-ads, marks the gift owned, and owns and equips skin
            // 12, then hides the gift panel and ads.
            if (key == "SuperGift")
            {
                GameData.SetNoAds(true);
                GameData.SetSuperGift();
                GameData.SetOwnedSkin(12);
                GameData.SetCurrentSkinId(12);
                if (Instance != null)
                {
                    Instance.Root_SuperGift.SetActive(false);
                    Root_RemoveAdAndWatchVideo.SetActive(!GameData.GetNoAds());
                    Btn_VideoCoin.gameObject.SetActive(!Root_RemoveAdAndWatchVideo.activeSelf);
                    Root_NoAds.SetActive(!Root_RemoveAdAndWatchVideo.activeSelf && !GameData.GetNoAds());
                }
                if (SkinDialog.Instance != null)
                {
                    SkinDialog.Instance.RefreshSelect(12);
                }
                WJUtils.HideAds();
            }
            else if (key == "NoAds")
            {
                GameData.SetNoAds(true);
                if (Instance != null)
                {
                    Root_RemoveAdAndWatchVideo.SetActive(!GameData.GetNoAds());
                    Btn_VideoCoin.gameObject.SetActive(!Root_RemoveAdAndWatchVideo.activeSelf);
                    Root_NoAds.SetActive(!Root_RemoveAdAndWatchVideo.activeSelf && !GameData.GetNoAds());
                }
                WJUtils.HideAds();
            }
            else if (SkinDialog.Instance != null)
            {
                SkinDialog.Instance.RefreshSelect(SkinDialog.Instance.GetCurrentSelectId());
            }

		}
        else
        {
            // An unknown key grants nothing.
            Debug.LogError("Invilid Shop purchase key " + key);
        }
	}

    void MakeSuperGiftGray()
	{
		// Only after no-ads is owned: stops the gift's animator, resets its scale, disables the
		// no-ads button and turns every child image gray.
		if (GameData.GetNoAds())
		{
			Instance.Root_SuperGift.GetComponent<Animator>().enabled = false;
			Instance.Root_SuperGift.transform.localScale = Vector3.one;
			
			if (Btn_NoAds != null)
			{
				Btn_NoAds.interactable = false;
			}
			
			Image[] arrChildImage = Instance.Root_SuperGift.GetComponentsInChildren<Image>();
			for (int i = 0; i < arrChildImage.Length; ++i)
			{
				arrChildImage[i].material = Resources.Load<Material>("Material/GraySprite");
				//不知道为什么，强制刷mat引用纹理
				arrChildImage[i].material.mainTexture = arrChildImage[i].mainTexture;
			}
		}
	}

	/// <summary>
	/// Over one second, duration falls by deltaTime and the label shows Lerp(nowNum, finalCount, 1
	/// − duration). For example, 200 plus 100 shows 250 at the half-second.
	/// </summary>
	IEnumerator ShowGetCoinAnimation (int getCount, Vector3 startPos)
	{
         int nowNum = GameData.GetGoldCount();
        int finalCount = nowNum + getCount;

        float duration = 1;
        float createCoinInterval = 0;

        yield return new WaitWhile(() =>
        {
            lblCoinCount.text = string.Empty + (int)Mathf.Lerp(nowNum, finalCount, (1 - duration / 1));
            // Spawns one flying coin every 0.1 s, and only while enough time remains for its
            // flight to finish.
            if( finalCount > nowNum && createCoinInterval <= 0 && duration > Obj_CoinAnime.Duration)
            {
                Common.PlaySoundEffect("SFX:getCoins");
                CoinAnimation coin = Instantiate<CoinAnimation>(Obj_CoinAnime, Root_CoinAnime);
                coin.Play(Root_CoinAnime.InverseTransformPoint(startPos) , Root_CoinAnime.InverseTransformPoint(coinIcon.transform.position));
                createCoinInterval = 0.1f;
            }

            duration -= Time.deltaTime;
            createCoinInterval -= Time.deltaTime;
            return duration > 0;
        });

        // Sets the exact total, since the cast truncates and the last frame may stop short.
        lblCoinCount.text = string.Empty + finalCount;
    }

	/// <summary>
	/// 购买失败回调
	/// </summary>
	/// <param name="result"></param>
	private void OnShopPurchaseFail(string result)
	{
        // Records the failure with the store's result text, tagged with the current maximum level.
        RenveVanHelper.Level = GameData.GetMaxPlayableLevel();
        RenveVanHelper.Track("iap", new object[]{RenveVanHelper.IapComeFrom.Purchas_fail, result, 1});

        Debug.Log("===IAP Callback: Fail " + result);
	}
}
