/*
 * Requests an interstitial and a top banner on Awake. RequestBanner rebuilds the banner with the
 * Android banner id, RequestInterstitial replaces the interstitial, and Show displays it only once
 * it has loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class ad : MonoBehaviour
{
	public string Android_Banner;
	public string Android_Interstitial;
	public string ios_Banner;
	public string ios_Interstitial;

	InterstitialAd interstitial;
	BannerView banner;
	AdRequest request;
	bool is_close_interstitial;

	void Awake ()
	{
		RequestInterstitial();
		RequestBanner();
	}

	void Update ()
	{

	}

	// リクエスト生成
	public void RequestBanner()
	{
		string id = Android_Banner;
		// 前のバナーは消してから作り直す
		if( banner != null ) {
			banner.Destroy ();
		}
		banner = new BannerView(id,AdSize.Banner,AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		banner.LoadAd (request);
	}
	public void RequestInterstitial()
	{
		string id = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		// The old interstitial is destroyed only after its AdClosed handler has set
		// is_close_interstitial; the flag is cleared again for the new one.
		if( is_close_interstitial ) {
			interstitial.Destroy ();
		}
		interstitial = new InterstitialAd (id);
		request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		interstitial.AdClosed += HandleAdClosed;
		is_close_interstitial = false;
	}
	private void HandleAdClosed(object sender, System.EventArgs e)
	{
		is_close_interstitial = true;
	}

	public void Show()
	{
		// ロードが終わっていたら広告を表示する
		if( interstitial.IsLoaded() )
		{
			interstitial.Show();
		}
	}
}
