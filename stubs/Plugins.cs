// Stand-ins for the plug-ins that the game calls on a phone: the ad networks (GoogleMobileAds.Api,
// NendUnityPlugin.AD), the share sheet (SocialConnector) and the novel engine (Novel). None is the
// vendor's code. No ad network is reached and an ad never finishes loading; a share is only logged;
// the novel engine counts the orders that it is given.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string id;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			id = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) => Debug.Log("[ad] banner " + id + " requested at " + position);
		public void Destroy() { }
	}

	public class InterstitialAd
	{
		readonly string id;

		public event EventHandler<EventArgs> AdClosed;

		public InterstitialAd(string adUnitId) => id = adUnitId;
		public void LoadAd(AdRequest request) => Debug.Log("[ad] interstitial " + id + " requested");
		public bool IsLoaded() => false;
		public void Show() => Debug.Log("[ad] interstitial " + id + " shown");
		public void Destroy() { }
	}
}

namespace NendUnityPlugin.AD
{
	public class NendAdBanner : MonoBehaviour
	{
		public bool shown;
		public bool paused;

		public void Show() => shown = true;
		public void Hide() => shown = false;
		public void Pause() => paused = true;
		public void Resume() => paused = false;
	}
}

public static class SocialConnector
{
	public enum ServiceType { Line, Twitter, Facebook }

	public static void PostMessage(ServiceType type, string message, string url) => Debug.Log("[share] " + type + ": " + message + " " + url);
}

namespace Novel
{
	public static class StatusManager
	{
		public static bool enableClickOrder = true;
		public static bool enableEventClick = true;
	}

	public class GameManager
	{
		public int orders;
		public void nextOrder() => orders++;
	}

	public static class NovelSingleton
	{
		public static GameManager GameManager { get; } = new GameManager();
	}
}
