/*
 * Stand-in for the ad plug-in: no ads are fetched or shown; it prints a line when the banner's
 * state changes.
 */
using UnityEngine;

public static class AdvertisementHandler {
	static bool shown;

	public static void ShowAds() { SetBanner(true); }

	public static void HideAds() { SetBanner(false); }

	static void SetBanner(bool show) {
		if (shown == show) return;
		shown = show;
		Debug.Log(show ? "[ads] banner shown" : "[ads] banner hidden");
	}
}
