// Stand-in for the ad networks (AdMob, Vungle): each call prints what it was asked to do; no ad exists.
using System;

public class AdmobAd {
	static readonly AdmobAd instance = new AdmobAd();
	public static AdmobAd Instance() => instance;
	public void Init(string ad_unit) => Console.WriteLine("AdmobAd: init " + ad_unit);
	public void LoadInterstitialAd() => Console.WriteLine("AdmobAd: load interstitial");
}

public class VungleAd {
	static readonly VungleAd instance = new VungleAd();
	public static VungleAd Instance() => instance;
	public void PlayInterstitialAd() => Console.WriteLine("VungleAd: play interstitial");
}
