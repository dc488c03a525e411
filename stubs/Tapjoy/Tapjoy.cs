// Stand-in for the Tapjoy offer-wall SDK (TapjoyUnity): connecting, placements that have content once
// requested, content whose view and video events follow on later frames, and the currency balance.
// The balance is 0: only a test's own AwardCurrency raises it, and the next fetch then reports the
// earned currency.
using System;
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		private const string Currency = "coins";
		private static int balance, reported;

		public static bool IsConnected { get; private set; }

		public static event Action<string, int> OnAwardCurrencyResponse;
		public static event Action<string> OnAwardCurrencyResponseFailure;
		public static event Action<string, int> OnEarnedCurrency;
		public static event Action<string, int> OnGetCurrencyBalanceResponse;
		public static event Action<string> OnGetCurrencyBalanceResponseFailure;
		public static event Action OnConnectSuccess;
		public static event Action OnConnectFailure;
		public static event Action<int> OnViewWillOpen;
		public static event Action<int> OnViewDidOpen;
		public static event Action<int> OnViewWillClose;
		public static event Action<int> OnViewDidClose;
		public static event Action OnVideoStart;
		public static event Action<string> OnVideoError;
		public static event Action OnVideoComplete;

		public static void Connect()
		{
			Runtime.Later(() =>
			{
				IsConnected = true;
				Debug.Log("Tapjoy: connected");
				if (OnConnectSuccess != null) OnConnectSuccess();
			});
		}

		public static void AwardCurrency(int amount)
		{
			balance += amount;
			if (OnAwardCurrencyResponse != null) OnAwardCurrencyResponse(Currency, balance);
		}

		public static void GetCurrencyBalance()
		{
			Runtime.Later(() =>
			{
				if (OnGetCurrencyBalanceResponse != null) OnGetCurrencyBalanceResponse(Currency, balance);
				int earned = balance - reported;
				reported = balance;
				if (earned > 0 && OnEarnedCurrency != null) OnEarnedCurrency(Currency, earned);
			});
		}

		/// <summary>The offer wall opens and is closed by the player.</summary>
		public static void ShowOffers() { ShowView(false); }

		internal static void ShowView(bool video)
		{
			const int view = 1;
			Action[] steps =
			{
				() => { if (OnViewWillOpen != null) OnViewWillOpen(view); if (OnViewDidOpen != null) OnViewDidOpen(view); },
				() => { if (video && OnVideoStart != null) OnVideoStart(); },
				() => { if (video && OnVideoComplete != null) OnVideoComplete(); },
				() => { if (OnViewWillClose != null) OnViewWillClose(view); if (OnViewDidClose != null) OnViewDidClose(view); },
			};
			Next(steps, 0);
		}

		private static void Next(Action[] steps, int i)
		{
			if (i < steps.Length) Runtime.Later(() => { steps[i](); Next(steps, i + 1); });
		}
	}

	public class TJPlacement
	{
		private readonly string name;
		private bool content;

		private TJPlacement(string name) { this.name = name; }

		public static event Action<TJPlacement, TJActionRequest, string, int> OnRewardRequest;

		public static TJPlacement CreatePlacement(string name) { return new TJPlacement(name); }

		public string GetName() { return name; }

		public void RequestContent() { content = true; }

		public bool IsContentAvailable() { return content; }

		public bool IsContentReady() { return content; }

		/// <summary>Plays the placement's video: the content is used up.</summary>
		public void ShowContent()
		{
			content = false;
			Debug.Log("Tapjoy: showing " + name);
			Tapjoy.ShowView(true);
		}
	}

	public class TJActionRequest
	{
		public void Completed() { Debug.Log("Tapjoy: reward request completed"); }
	}
}
