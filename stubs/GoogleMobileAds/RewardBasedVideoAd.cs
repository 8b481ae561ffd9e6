/*
 * Stands in for the Google Mobile Ads plug-in's reward based video ad; no ad is fetched. A load is
 * ready some frames after the request, and fails only when the stand-in is told there is no
 * network. Show plays the video for some frames, then rewards and closes. Each step prints a line.
 */
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class RewardBasedVideoAd
	{
		/// <summary>False makes every load fail, as with no network.</summary>
		public static bool NetworkAvailable = true;
		const int LoadFrames = 30;
		const int VideoFrames = 60;
		bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;

		public void LoadAd(AdRequest request, string adUnitId)
		{
			Debug.Log("[ad] reward video requested");
			AdTimer.After(LoadFrames, () =>
			{
				if (!NetworkAvailable)
				{
					Debug.Log("[ad] reward video failed to load");
					OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
					return;
				}
				loaded = true;
				Debug.Log("[ad] reward video loaded");
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			});
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log("[ad] reward video shown");
			AdTimer.After(VideoFrames, () =>
			{
				Debug.Log("[ad] reward video rewarded and closed");
				OnAdRewarded?.Invoke(this, new Reward { Type = "reward", Amount = 1 });
				OnAdClosed?.Invoke(this, EventArgs.Empty);
			});
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class Reward : EventArgs
	{
		public string Type;
		public double Amount;
	}

	/// <summary>Runs an action some frames later.</summary>
	class AdTimer : MonoBehaviour
	{
		int frames;
		Action action;

		internal static void After(int frames, Action action)
		{
			AdTimer timer = new GameObject("AdTimer").AddComponent<AdTimer>();
			timer.frames = frames;
			timer.action = action;
		}

		void Update()
		{
			if (--frames > 0)
				return;
			Destroy(gameObject);
			action();
		}
	}
}
