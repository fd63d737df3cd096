using UnityEngine;


public class ImobileManager : SingletonMonoBehaviour<ImobileManager> {

 	// バナー広告
	const string IMOBILE_BANNER_PID = "YOUR_PUBLISHER_ID";		// パブリッシャーID
	const string IMOBILE_BANNER_MID = "YOUR_MEDIA_ID";		// メディアID
	const string IMOBILE_BANNER_SID = "YOUR_BANNER_SPOT_ID";		// スポットID
	
	// アイコン広告
	const string IMOBILE_ICON_PID = "YOUR_PUBLISHER_ID";		// パブリッシャーID
	const string IMOBILE_ICON_MID = "YOUR_MEDIA_ID";		// メディアID
	const string IMOBILE_ICON_SID = "YOUR_BANNER_SPOT_ID";		// スポットID
	
	//壁紙広告
	const string IMOBILE_WALL_PID = "YOUR_PUBLISHER_ID";		// パブリットシャーID
	const string IMOBILE_WALL_MID = "YOUR_MEDIA_ID";		// メディアID
	const string IMOBILE_WALL_SID = "YOUR_WALL_SPOT_ID";		// スポットID
	
	//全画面（フルスクリーン）広告
	const string IMOBILE_INTERSTITIAL_PID = "YOUR_PUBLISHER_ID";	// パブリッシャーID
	const string IMOBILE_INTERSTITIAL_MID = "YOUR_MEDIA_ID";	// メディアID
	const string IMOBILE_INTERSTITIAL_SID = "YOUR_INTERSTITIAL_SPOT_ID";	// スポットID
	
	private int imobile_id;

	// Use this for initialization
	void Awake () {
		// A second copy destroys only this component, so the SDK is registered once.
		if( this != SingletonMonoBehaviour<ImobileManager>.Instance ){
			Destroy(this);
			return;
		}
		DontDestroyOnLoad( this.gameObject );
		
		Debug.Log("imobile_start");
		// Each spot is registered with its IDs and then started, which loads the data it needs
		// before it can be shown.
		InitBannerAd();
		InitInterstitialAd();
	}
	
	// Initialize a native banner ad.
	public void InitBannerAd() {
		IMobileSdkAdsUnityPlugin.registerInline(IMOBILE_BANNER_PID,IMOBILE_BANNER_MID,IMOBILE_BANNER_SID);
		IMobileSdkAdsUnityPlugin.start(IMOBILE_BANNER_SID);		// アプリ起動時に広告表示に必要となる情報を読み込みます
	}
	
	public void InitInterstitialAd(){
		IMobileSdkAdsUnityPlugin.registerFullScreen( IMOBILE_INTERSTITIAL_PID, IMOBILE_INTERSTITIAL_MID, IMOBILE_INTERSTITIAL_SID);
		IMobileSdkAdsUnityPlugin.start(IMOBILE_INTERSTITIAL_SID);		// アプリ起動時に広告表示に必要となる情報を読み込みます
	}

	public void ShowBannerAd() {
		// The first call shows the banner spot and keeps its view id; later calls show that view again.
		if( imobile_id == 0 )
			imobile_id = IMobileSdkAdsUnityPlugin.show(IMOBILE_BANNER_SID);
		else
			IMobileSdkAdsUnityPlugin.setVisibility(imobile_id, true );
	}

	public void HideBannerAd() {
		// Does nothing until ShowBannerAd has set imobile_id.
		if( imobile_id != 0 )
			IMobileSdkAdsUnityPlugin.setVisibility(imobile_id, false );
	}

	// Attempt to display a full screen ad from your Interstitial ad spot
	public void ShowInterstitial() {
		// Relies on InitInterstitialAd having registered and started this spot in Awake.
		IMobileSdkAdsUnityPlugin.show( IMOBILE_INTERSTITIAL_SID);
	}
}
