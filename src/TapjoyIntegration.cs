using UnityEngine;

/// <summary>
/// Static glue between the Tapjoy SDK and the game. Call Init once before connecting so that the
/// connect callback can prefetch the quit placement.
/// </summary>
public class TapjoyIntegration
{
    //Prefetching Placement - used to load app launch interstitial
    public static TapjoyUnity.TJPlacement placementAppLaunch;

	public static TapjoyUnity.TJPlacement placementAppClose;
	
	/// <summary>
	/// This is set through SetBGMObject; while it is null, ads never pause or resume the music.
	/// </summary>
	public static GameObject bgmObject;

    public static void Init()
    {
        // You can register for connect callbacks to be notified if Tapjoy.Connect has succeeded or not.
        TapjoyUnity.Tapjoy.OnConnectSuccess += HandleOnConnectSuccess;
        TapjoyUnity.Tapjoy.OnConnectFailure += HandleOnConnectFailure;

        // You can register for video callbacks to control the volume of video ads.
        TapjoyUnity.Tapjoy.OnVideoStart += HandleOnVideoStart;
        TapjoyUnity.Tapjoy.OnVideoError += HandleOnVideoError;
        TapjoyUnity.Tapjoy.OnVideoComplete += HandleOnVideoComplete;

        // You can register for view callbacks to pause your game.
        TapjoyUnity.Tapjoy.OnViewWillOpen += HandleOnViewWillOpen;
        TapjoyUnity.Tapjoy.OnViewWillClose += HandleOnViewWillClose;
        TapjoyUnity.Tapjoy.OnViewDidOpen += HandleOnViewDidOpen;
        TapjoyUnity.Tapjoy.OnViewDidClose += HandleOnViewDidClose;

        TapjoyUnity.Tapjoy.OnGetCurrencyBalanceResponse += HandleOnGetCurrencyBalanceResponse;
        TapjoyUnity.Tapjoy.OnEarnedCurrency += HandleOnEarnedCurrency;
        TapjoyUnity.Tapjoy.OnOffersResponse += HandleOnOffersResponse;
        TapjoyUnity.Tapjoy.OnOffersResponseFailure += HandleOnOffersResponseFailure;


        //--------------------------------------------------------------
        // You can register for placement callbacks to be notified of what's going on with the placement.
        //--------------------------------------------------------------
        TapjoyUnity.TJPlacement.OnRequestSuccess += HandleOnPlacementRequestSuccess;
        TapjoyUnity.TJPlacement.OnRequestFailure += HandleOnPlacementRequestFailure;
        TapjoyUnity.TJPlacement.OnContentReady += HandleOnPlacementContentReady;
        TapjoyUnity.TJPlacement.OnContentShow += HandleOnPlacementContentShow;	//not used in iOS
        TapjoyUnity.TJPlacement.OnContentDismiss += HandleOnPlacementContentDismiss;    // user dismissed content

		//--------------------------------------------------------------
		// For publishers that choose to enable these callbacks, you can define what happens when your own virtual currency name is tapped.
		// If these are enabled, you most call listen appropriately and make an actionRequest.Completed() call when the action is completed.
		//--------------------------------------------------------------
		TapjoyUnity.TJPlacement.OnPurchaseRequest += HandleOnPurchaseRequest;
		TapjoyUnity.TJPlacement.OnRewardRequest += HandleOnRewardRequest;
    }

    /// <summary>
    /// Only placement handlers are removed here. The Tapjoy connect, video, view and currency
    /// handlers stay subscribed, so a second Init adds them again.
    /// </summary>
    public static void Destroy()
    {
		TapjoyUnity.TJPlacement.OnContentDismiss -= HandleOnPlacementContentDismiss;    // user dismissed content
        TapjoyUnity.TJPlacement.OnContentReady -= HandleOnPlacementContentReady;
        TapjoyUnity.TJPlacement.OnContentShow -= HandleOnPlacementContentShow;	//not used in iOS
        TapjoyUnity.TJPlacement.OnRequestFailure -= HandleOnPlacementRequestFailure;
        TapjoyUnity.TJPlacement.OnRequestSuccess -= HandleOnPlacementRequestSuccess;
		
		TapjoyUnity.TJPlacement.OnPurchaseRequest -= HandleOnPurchaseRequest;
		TapjoyUnity.TJPlacement.OnRewardRequest -= HandleOnRewardRequest;
    }
	
	public static void ShowPlacementAppLaunch()
    {
        // The placement is created once and reused; each call only requests new content, and the
        // content-ready handler then shows it.
        if (placementAppLaunch == null)
        {
            placementAppLaunch = TapjoyUnity.TJPlacement.CreatePlacement("Direct Play Video");
        }

        if (placementAppLaunch != null)
        {
            placementAppLaunch.RequestContent();
        }
	}

    public static void Quit()
    {
        ShowMessage("placementAppClose == null ?" + (placementAppClose == null) + " isReady:" + (placementAppClose != null && placementAppClose.IsContentReady()));

        // The quit ad is shown only once its content is ready; the app then closes from the
        // dismiss handler, not here.
        if (placementAppClose != null && placementAppClose.IsContentReady())
        {
            placementAppClose.ShowContent();
        }else
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            // Handlers are removed before quitting so that no placement callback runs during
            // shutdown.
            Destroy();
            Application.Quit();
        }
    }

    #region Event handler

    static void HandleOnOffersResponseFailure(string error)
    {
        ShowMessage("HandleOnOffersResponseFailure:{0}", error);
    }

    static void HandleOnOffersResponse()
    {
    }

    static void HandleOnGetCurrencyBalanceResponse(string currencyName, int amount)
    {
        ShowMessage("Currency Balance: " + currencyName + " " + amount);
    }

    static void HandleOnEarnedCurrency(string currencyName, int amount)
    {
        ShowMessage("Earned: " + currencyName + " " + amount);
    }

    static void HandleOnViewDidClose(int type)
    {
        ShowMessage("HandleOnViewDidClose: " + type);
    }

    static void HandleOnViewWillClose(int type)
    {
        ShowMessage("HandleOnViewWillClose: " + type);
    }

    static void HandleOnViewDidOpen(int type)
    {
        ShowMessage("HandleOnViewDidOpen: " + type);
    }

    static void HandleOnViewWillOpen(int type)
    {
        ShowMessage("HandleOnViewWillOpen: " + type);
    }

    static void HandleOnVideoComplete()
    {
        ShowMessage("HandleOnVideoComplete");
    }

    static void HandleOnVideoError(string error)
    {
        ShowMessage("HandleOnVideoError");
    }

    static void HandleOnVideoStart()
    {
        ShowMessage("HandleOnVideoStart");
    }

    static void HandleOnConnectSuccess()
    {
        ShowMessage("TapjoyIntegration.HandleOnConnectSuccess");
        // The quit placement is created and requested once, after a successful connect, so that
        // Quit can show it without waiting. A reconnect does not create a second one.
        if (placementAppClose == null)
        {
            placementAppClose = TapjoyUnity.TJPlacement.CreatePlacement("Insufficient Currency");

            if (placementAppClose != null)
            {
                placementAppClose.RequestContent();
            }
        }
    }

    static void HandleOnConnectFailure()
    {
        ShowMessage("HandleOnConnectFailure");
    }

    //--------------------------------------------------------------
    // Placement-related events
    //--------------------------------------------------------------
    static void HandleOnPlacementRequestSuccess(TapjoyUnity.TJPlacement placement)
    {
        ShowMessage("HandleOnPlacementRequestSuccess({0}), isAvailable={1}, isReady={2}",
                        placement.GetName(), placement.IsContentAvailable(), placement.IsContentReady());
    }

    static void HandleOnPlacementRequestFailure(TapjoyUnity.TJPlacement placement, string error)
    {
        ShowMessage("HandleOnPlacementRequestFailure({0}, {1})",
                        placement.GetName(), error);
    }

    static void HandleOnPlacementContentReady(TapjoyUnity.TJPlacement placement)
    {
        ShowMessage("HandleOnPlacementContentReady({0})", placement.GetName());
        // This fires for every placement that becomes ready; only the launch placement is shown at
        // once, while the quit placement prefetched on connect waits for Quit.
        if (placement == placementAppLaunch)
            placementAppLaunch.ShowContent();
    }

    static void HandleOnPlacementContentShow(TapjoyUnity.TJPlacement placement)
    {
        ShowMessage("HandleOnPlacementContentShow({0})", placement.GetName());
		// The Unity null check on bgmObject also covers a destroyed object. GetComponent assumes
		// an AudioSource is attached to it.
		if (bgmObject && bgmObject.GetComponent<AudioSource>().isPlaying)
			bgmObject.GetComponent<AudioSource>().Pause();
    }

    static void HandleOnPlacementContentDismiss(TapjoyUnity.TJPlacement placement)
    {
        ShowMessage("HandleOnPlacementContentDismiss({0})", placement.GetName());
        // Dismissing the quit placement ends the app on non-iOS platforms. Any other placement
        // resumes the music that was paused when its content showed.
        if (placement == placementAppClose)
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer)
            {
                Destroy();
                Application.Quit();
            }
        }
        else
        {
			// Play is called only if the music is stopped, so a dismiss with no earlier pause does
			// not restart a playing track.
			if (bgmObject && !bgmObject.GetComponent<AudioSource>().isPlaying)
				bgmObject.GetComponent<AudioSource>().Play();
        }
    }

	//--------------------------------------------------------------
	// User tapped on a button that contains the virtual currency name, use this to define your own behavior
	//--------------------------------------------------------------
	static void HandleOnPurchaseRequest(TapjoyUnity.TJPlacement placement,
	                                    TapjoyUnity.TJActionRequest actionRequest,
	                                    string productId)
	{
		ShowMessage("OnPurchaseRequest {0} {1} {2}", placement.GetName(), actionRequest.requestID, productId);
        // Loading the shop scene happens before the request is completed, so the action is
        // acknowledged whether or not the purchase goes through.
        Application.LoadLevel("Shop");
		actionRequest.Completed();
	}

	//--------------------------------------------------------------
	// User tapped on a button that results in a reward response - no IAP involved.
	//--------------------------------------------------------------
	static void HandleOnRewardRequest(TapjoyUnity.TJPlacement placement,
	                                  TapjoyUnity.TJActionRequest actionRequest,
	                                  string itemId,
	                                  int quantity)
	{
		ShowMessage("OnRewardRequest {0} {1} {2} {3}", placement.GetName(), actionRequest.requestID, itemId, quantity);
		// The reward is only acknowledged; no item or quantity is granted here.
		actionRequest.Completed();
	}
	#endregion

    /// <summary>
    /// Every message is both shown in a native Android popup and written to the Unity log. The
    /// format follows string.Format, so a brace in a plain message without args would throw.
    /// </summary>
    public static void ShowMessage(string format, params object[] args)
    {
        string message = string.Format(format, args);
        AndroidMessage.Create("Tapjoy", message);
        Debug.Log(message);
    }
	
	public static void SetBGMObject(GameObject _bgmObject){
		bgmObject = _bgmObject; 
	}
}
