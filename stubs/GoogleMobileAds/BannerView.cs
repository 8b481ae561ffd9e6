/*
 * Stands in for the Google Mobile Ads plug-in's banner view; no ad is fetched. A banner is made at
 * a position, loaded (and so shown), shown, hidden and destroyed; each step prints a line.
 */
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Bottom,
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("banner");
		public static readonly AdSize MediumRectangle = new AdSize("rectangle banner");
		readonly string kind;

		AdSize(string kind)
		{
			this.kind = kind;
		}

		public override string ToString()
		{
			return kind;
		}
	}

	public class BannerView
	{
		readonly string description;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			description = size + " at the " + position.ToString().ToLower();
		}

		public BannerView(string adUnitId, AdSize size, int x, int y)
		{
			description = size + " at " + x + "," + y;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("[ad] " + description + " loaded and shown");
		}

		public void Show()
		{
			Debug.Log("[ad] " + description + " shown");
		}

		public void Hide()
		{
			Debug.Log("[ad] " + description + " hidden");
		}

		public void Destroy()
		{
			Debug.Log("[ad] " + description + " destroyed");
		}
	}
}
