// Stand-in for the Tapjoy ad service, which cannot run here: every callback is a public delegate the
// service side raises; a shown ad is a "TapjoyAd" object the player can Close, or tap its Purchase or
// Reward button on.
using System;
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static Action OnConnectSuccess, OnConnectFailure, OnVideoStart, OnVideoComplete, OnOffersResponse;
		public static Action<string> OnVideoError, OnOffersResponseFailure;
		public static Action<int> OnViewWillOpen, OnViewWillClose, OnViewDidOpen, OnViewDidClose;
		public static Action<string, int> OnGetCurrencyBalanceResponse, OnEarnedCurrency;

		public static void Connect()
		{
			// Raises OnConnectSuccess at once, inside the call; the Tapjoy SDK connects over the
			// network and reports later.
			if( OnConnectSuccess != null ) OnConnectSuccess();
		}
	}

	public class TJPlacement
	{
		public static Action<TJPlacement> OnRequestSuccess, OnContentReady, OnContentShow, OnContentDismiss;
		public static Action<TJPlacement, string> OnRequestFailure;
		public static Action<TJPlacement, TJActionRequest, string> OnPurchaseRequest;
		public static Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;
		string name;
		bool ready;

		public static TJPlacement CreatePlacement( string name ) { return new TJPlacement { name = name }; }

		public string GetName() { return name; }
		public bool IsContentAvailable() { return ready; }
		public bool IsContentReady() { return ready; }

		public void RequestContent()
		{
			// Content counts as ready at once, with no server request as the SDK makes.
			ready = true;
			if( OnRequestSuccess != null ) OnRequestSuccess( this );
			if( OnContentReady != null ) OnContentReady( this );
		}

		public void ShowContent()
		{
			ready = false;
			new GameObject( "TapjoyAd" ).AddComponent<TJAdView>().placement = this;
			Debug.Log( "Tapjoy ad on screen: " + name );
			if( OnContentShow != null ) OnContentShow( this );
		}
	}

	public class TJActionRequest
	{
		static int count;
		public string requestID = "request" + ++count;

		public void Completed() { Debug.Log( "Tapjoy " + requestID + " completed" ); }
	}

	public class TJAdView : MonoBehaviour
	{
		public TJPlacement placement;

		void Close()
		{
			gameObject.SetActive( false );
			if( TJPlacement.OnContentDismiss != null ) TJPlacement.OnContentDismiss( placement );
		}

		void Purchase( string productId )
		{
			if( TJPlacement.OnPurchaseRequest != null ) TJPlacement.OnPurchaseRequest( placement, new TJActionRequest(), productId );
		}

		void Reward( string itemId )
		{
			if( TJPlacement.OnRewardRequest != null ) TJPlacement.OnRewardRequest( placement, new TJActionRequest(), itemId, 1 );
		}
	}
}
