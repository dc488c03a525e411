/*
 * Runs Tapjoy offer placements from an object that survives scene loads. It connects on start,
 * creates the result-screen and shop placements once connected, shows them on request, and
 * subscribes to SDK events while enabled. A saved "check_tapjoy" flag is set when a Tapjoy view
 * opens, and it triggers a currency balance query on the next start or connect success. Currency
 * earned outside the result-screen flow is shown in a menu popup and added as money. A finished
 * video from the result-screen placement sets a reward of three times the round's money and
 * returns to the Menu scene.
 */
using UnityEngine;
using TapjoyUnity;

public class TapjoyController : MonoBehaviour {
	/// <summary>
	/// Assigned in Awake, so the most recently woken copy wins.
	/// </summary>
	public static TapjoyController instance;

	private GoogleAnalyticsV3 googleAnalytics;

	public bool isInit;

	/// <summary>
	/// Both placements stay null until CreatePlacements runs after a connection.
	/// </summary>
	public TJPlacement directPlayPlacement;
	public TJPlacement shopPlacement;

	/// <summary>
	/// Reset to false when a Tapjoy view opens and set true when a video completes;
	/// HandleViewDidClose reads it to decide whether the result reward applies.
	/// </summary>
	private bool isfinishVideo;
	// Use this for initialization
	void Awake () {
		instance = this;
		googleAnalytics = GoogleAnalyticsV3.getInstance ();
	}

    void Start()
    {
        // Keeping the object alive leaves the event handlers subscribed across the Menu load done
        // in HandleViewDidClose.
        DontDestroyOnLoad(this.gameObject);

        Init();

        // After Tapjoy is connected, request the data
        if (Tapjoy.IsConnected) {
            // If the connection is not ready yet, OnConnectSuccess does this same work later.
            CreatePlacements ();

            if (PlayerPrefs.GetInt ("check_tapjoy", 0) == 1) {
                PlayerPrefs.SetInt ("check_tapjoy", 0);
                Tapjoy.GetCurrencyBalance ();
            }
        }
    }

	public void Init () {
		if (!Tapjoy.IsConnected) {
			Tapjoy.Connect();
		}
	}

	/// <summary>
	/// The flag records whether the shown offer came from the result screen. It is written only
	/// when content is actually shown, and the currency and close handlers read it.
	/// </summary>
	private void ShowTapjoyPlacement(TJPlacement placement, bool isResutlView) {
		if (placement == null) return;

		// Check if the placement is available
		if (placement.IsContentAvailable())
		{
			// Placement can be ready, but expired. As such, showing or presenting will not
			// return true as content will not be on deck.  If it is available, though, and
			// not ready, then the content will be available soon.
			// Only when placement is ready will content be guaranteed.
			if (placement.IsContentReady())
			{
				placement.ShowContent();
				GameManager.isDirectPlayPlacementCalled = isResutlView;
			}
			else
			{
				Debug.Log("placement is not ready");
			}
		}
		else
		{
			Debug.Log("placement is not available");
			// A new request is made only when no content is available; content that is available
			// but not ready gets no request, since it is expected to arrive on its own.
			placement.RequestContent();
		}

	}

	private void ReloadPlacementContent(TJPlacement placement) {
		if (placement == null) return;

		if (placement.IsContentAvailable()) {
			// Content already on hand is kept rather than fetched again.
			return;
		}

		placement.RequestContent();
	}

	public void ShowTapjoyOffers () {
		// While Attributes.GetTrialState() returns 0 the tap does nothing: no analytics event, no
		// sound and no offer.
		if (Attributes.GetTrialState () != 0) {
			googleAnalytics.LogEvent ("Shop", "ショップボタンのタップ回数", "time=", 1);
			SoundManager.instance.PlaySFX (SFX.TAP);
			ShowTapjoyPlacement(shopPlacement, false);
		}
	}

	public void ShowTapjoyPlacement() {
		ShowTapjoyPlacement(directPlayPlacement, true);
	}

	/// <summary>
	/// Each placement is created only while null, so calling this from both Start and
	/// OnConnectSuccess makes no duplicates.
	/// </summary>
	private void CreatePlacements () {
		if (directPlayPlacement == null) {
			directPlayPlacement = TJPlacement.CreatePlacement ("リザルト時オファー");

			if (directPlayPlacement != null) {
				// This will request the placement content from our servers
				directPlayPlacement.RequestContent();
			}
		}
		
		if (shopPlacement == null) {
			shopPlacement = TJPlacement.CreatePlacement("ショップ");

			if (shopPlacement != null) {
				// This will request the placement content from our servers
				shopPlacement.RequestContent();
			}
		}
	}
    
    // Add Tapjoy Delegate listeners
    void OnEnable()
    {
        Debug.Log("Tapjoy: OnEnable");
        
        // Every handler added here is removed in OnDisable, so each enable cycle holds exactly one
        // subscription; adding one without its removal would make it fire twice after re-enabling.
        Tapjoy.OnAwardCurrencyResponse += HandleAwardCurrencyResponse;
        Tapjoy.OnAwardCurrencyResponseFailure += HandleAwardCurrencyResponseFailure;
        Tapjoy.OnEarnedCurrency += HandleEarnedCurrency;
        Tapjoy.OnGetCurrencyBalanceResponse += HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure += HandleGetCurrencyBalanceResponseFailure;


        Tapjoy.OnConnectSuccess += OnConnectSuccess;
        Tapjoy.OnConnectFailure += HandleConnectFailure;

        Tapjoy.OnViewWillOpen += HandleViewWillOpen;
        Tapjoy.OnViewDidOpen += HandleViewDidOpen;
        Tapjoy.OnViewWillClose += HandleViewWillClose;
        Tapjoy.OnViewDidClose += HandleViewDidClose;

        Tapjoy.OnVideoStart += HandleVideoStart;
        Tapjoy.OnVideoError += HandleVideoError;
        Tapjoy.OnVideoComplete += HandleVideoComplete;

        TJPlacement.OnRewardRequest += HandleOnRewardRequest;
    }
    
    // Remove Tapjoy Delegate listeners
    void OnDisable()
    {
        Debug.Log("Tapjoy: OnDisable");
        
        Tapjoy.OnAwardCurrencyResponse -= HandleAwardCurrencyResponse;
        Tapjoy.OnAwardCurrencyResponseFailure -= HandleAwardCurrencyResponseFailure;
        Tapjoy.OnEarnedCurrency -= HandleEarnedCurrency;
        Tapjoy.OnGetCurrencyBalanceResponse -= HandleGetCurrencyBalanceResponse;
        Tapjoy.OnGetCurrencyBalanceResponseFailure -= HandleGetCurrencyBalanceResponseFailure;
        
        Tapjoy.OnConnectSuccess -= OnConnectSuccess;
        Tapjoy.OnConnectFailure -= HandleConnectFailure;
        
        Tapjoy.OnViewWillOpen -= HandleViewWillOpen;
        Tapjoy.OnViewDidOpen -= HandleViewDidOpen;
        Tapjoy.OnViewWillClose -= HandleViewWillClose;
        Tapjoy.OnViewDidClose -= HandleViewDidClose;
        
        Tapjoy.OnVideoStart -= HandleVideoStart;
        Tapjoy.OnVideoError -= HandleVideoError;
        Tapjoy.OnVideoComplete -= HandleVideoComplete;

        TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
    }
    
    public void HandleEarnedCurrency(string currencyName, int balance)
    {
        Debug.Log("TAPJOY: : HandleEarnedCurrency: currencyName: " + currencyName + ", balance: " + balance);
        // The pending-check flag is cleared because currency has now arrived.
        PlayerPrefs.SetInt ("check_tapjoy", 0);
        bool isVideoInResult = GameManager.isDirectPlayPlacementCalled;
        Debug.Log ("isVideoInResult: "+isVideoInResult);
        // Result-screen rewards are handled on view close instead. For balance 1500 outside that
        // flow, the popup shows "1,500" under a culture that groups with commas, and the money is
        // added only when the popup's callback runs. Each menu present adds the amount once.
        if (isVideoInResult == false && balance > 0) {
            int rewardMoney = balance;
            if (MainMenuController.instance != null) {
                MainMenuController.instance.ShowPurplePopup (rewardMoney.ToString ("n0"),()=>{
                    MainMenuController.instance.AddMoney (rewardMoney);
                    });
            }
            if (GachaMenuController.instance != null) {
                GachaMenuController.instance.ShowPinkPopup (rewardMoney.ToString ("n0"),()=>{
                    GachaMenuController.instance.AddMoney (rewardMoney);
                    });
            }
        }
    }
    
    public void OnConnectSuccess()
    {
        Debug.Log("TAPJOY: : Handle Connect Success");

        CreatePlacements ();

        if (PlayerPrefs.GetInt ("check_tapjoy", 0) == 1) {
            PlayerPrefs.SetInt ("check_tapjoy", 0);
            Tapjoy.GetCurrencyBalance ();
        }
    }
    
    public void HandleConnectFailure()
    {
        Debug.Log("TAPJOY: : Handle Connect Failure");
    }
    
    public void HandleViewWillOpen(int viewType)
    {
        Debug.Log("TAPJOY: : HandleViewWillOpen, viewType: "+ viewType);
    }
    
    public void HandleViewDidOpen(int viewType)
    {
        Debug.Log("TAPJOY: : HandleViewDidOpen, viewType: "+ viewType);
        // The flag is saved to PlayerPrefs, so even if the app restarts while the view is open,
        // the next start or connect queries the balance.
        PlayerPrefs.SetInt ("check_tapjoy", 1);

        // Music is toggled with true here and false on close, so the two calls stay paired around
        // the Tapjoy view.
        SoundManager.instance.ToggleMusic (true);

        // Both placements are refreshed after one is used, so the next show has content again.
        ReloadPlacementContent (directPlayPlacement);
        ReloadPlacementContent (shopPlacement);

        // A video must finish after this open for the result reward to apply.
        isfinishVideo = false;
    }
    
    public void HandleViewWillClose(int viewType)
    {
        Debug.Log("TAPJOY: : HandleViewWillClose, viewType: "+ viewType);
    }
    
    public void HandleViewDidClose(int viewType)
    {
        Debug.Log("TAPJOY: : HandleViewDidClose, viewType: "+ viewType);

        Tapjoy.GetCurrencyBalance ();

        SoundManager.instance.ToggleMusic(false);

        bool isVideoInResult = GameManager.isDirectPlayPlacementCalled;
        Debug.Log ("isVideoInResult: "+isVideoInResult);

        if (isVideoInResult && isfinishVideo) {
            // For round money 200 this adds -200 to Attributes, sets rewardMoney to 600 and loads
            // Menu. It needs both a result-screen offer and a completed video since the view
            // opened.
            Attributes.AddMoney (0 - GameManager.instance.money);
            GameManager.rewardMoney = GameManager.instance.money * 3;

            Application.LoadLevel ("Menu");
        }
    }
    
    public void HandleGetCurrencyBalanceResponse(string currencyName, int balance)
    {
        Debug.Log("TAPJOY: : HandleGetCurrencyBalanceResponse: currencyName: " + currencyName + ", balance: " + balance);
    }
    
    public void HandleGetCurrencyBalanceResponseFailure(string error)
    {
        Debug.Log("TAPJOY: : HandleGetCurrencyBalanceResponseFailure: " + error);
    }
    
    public void HandleAwardCurrencyResponse(string currencyName, int balance)
    {
        Debug.Log("TAPJOY: : HandleAwardCurrencySucceeded: currencyName: " + currencyName + ", balance: " + balance);
    }
    
    public void HandleAwardCurrencyResponseFailure(string error)
    {
        Debug.Log("TAPJOY: : HandleAwardCurrencyResponseFailure: " + error);
    }
    
    public void HandleVideoStart()
    {
        Debug.Log("TAPJOY: HandleVideoStarted");
    }
    
    public void HandleVideoError(string status)
    {
        Debug.Log("TAPJOY: HandleVideoError, status: " + status);
    }
    
    public void HandleVideoComplete()
    {
        Debug.Log("TAPJOY: HandleVideoComplete");
        isfinishVideo = true;
    }
    
    
    //--------------------------------- Placement Listeners ------------------------
    public void HandlePlacementRequestSuccess(TJPlacement placement)
    {
        // The placement listeners below only log the placement's state.
        if (placement.IsContentAvailable())
        {
            Debug.Log("TAPJOY: Content available for " + placement.GetName());
        }
        else
        {
            Debug.Log("TAPJOY: No content available for " + placement.GetName());
        }
    }
    
    public void HandlePlacementRequestFailure(TJPlacement placement, string error)
    {
        Debug.Log("TAPJOY: HandlePlacementRequestFailure");
        Debug.Log("TAPJOY: Request for " + placement.GetName() + " has failed because: " + error );
    }
    
    public void HandlePlacementContentReady(TJPlacement placement)
    {
        Debug.Log("TAPJOY: HandlePlacementContentReady");
        
        if (placement.IsContentAvailable())
        {
            Debug.Log("TAPJOY: Content is available");
        }
        else
        {
            Debug.Log("TAPJOY: no content");
        }
    }
    
    private void HandleOnRewardRequest(TJPlacement placement, TJActionRequest request, string itemId, int quantity)
    {
        Debug.Log("TAPJOY: HandleOnRewardRequest");
        // The reward request is acknowledged as completed; nothing is granted here.
        request.Completed();
    }
    
    //------------------------------------------------------------------------------
}
