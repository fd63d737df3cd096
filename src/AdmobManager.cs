/*
 * Shows AdMob ads through one AdmobManager kept across scene loads. Awake requests a bottom smart
 * banner and an interstitial once. ShowBannerAd and HideBannerAd toggle that banner, and
 * ShowInterstitialAd shows the interstitial only if it has finished loading, then always requests
 * a fresh one. banner_view and interstitial are set only by the Init methods, so the Show and Hide
 * calls need Awake to have run first.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobManager : SingletonMonoBehaviour<AdmobManager> {

	// バナー広告
	const string ADMOB_BANNER_ID = "YOUR_BANNER_UNIT_ID";		// 広告ユニットID

	//全画面（フルスクリーン）広告
	const string ADMOB_INTERSTITIAL_ID = "YOUR_INTERSTITIAL_UNIT_ID";	// 広告ユニットID

	private BannerView banner_view;
	private InterstitialAd interstitial;

	void Awake () {
		// A second copy destroys only this component, so the ads are requested once.
		if( this != SingletonMonoBehaviour<AdmobManager>.Instance ){
			Destroy(this);
			return;
		}
		DontDestroyOnLoad( this.gameObject );

		Debug.Log("admob_start");
		InitBannerAd();
		InitInterstitialAd();
	}

	public void InitBannerAd() {
		banner_view = new BannerView(ADMOB_BANNER_ID, AdSize.SmartBanner, AdPosition.Bottom);
		banner_view.LoadAd(new AdRequest.Builder().Build());
	}

	public void InitInterstitialAd() {
		interstitial = new InterstitialAd(ADMOB_INTERSTITIAL_ID);
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowBannerAd() {
		banner_view.Show();
	}

	public void HideBannerAd() {
		banner_view.Hide();
	}

	public void ShowInterstitialAd() {
		if( interstitial.IsLoaded() ){
			interstitial.Show();
		}
		// 次の表示に備えて読み込み直す
		InitInterstitialAd();
	}
}
