using UnityEngine;
using AudienceNetwork; // import namespace

public class FaceBookAdManager : Singleton_Mono<FaceBookAdManager> {

	InterstitialAd interstitialAd;
	bool isLoaded;

	public bool IsLoading{
		get { return isLoaded;}
	}
	// Use this for initialization
	void Start () {
		AdSettings.AddTestDevice("YOUR_TEST_DEVICE_HASH");

		interstitialAd = new InterstitialAd("YOUR_PLACEMENT_ID");
		interstitialAd.Register(gameObject);


		// Set delegates to get notified on changes or when the user interacts with the ad.
		interstitialAd.InterstitialAdDidLoad = (delegate () {
			Debug.Log("Facebook ad loaded.");
			this.isLoaded = true;
		});
		// On failure isLoaded stays false, so ShowInterstitial takes the else branch, which asks for a
		// new load, until a later LoadInterstitial succeeds.
		interstitialAd.InterstitialAdDidFailWithError = (delegate (string error) {
			Debug.Log("Facebook ad failed to load with error: " + error);
		});
		interstitialAd.InterstitialAdWillLogImpression = (delegate () {
			Debug.Log("Facebook ad logged impression.");
			Debug.Log("여기가 열린건가?");
		});
		interstitialAd.InterstitialAdDidClick = (delegate () {
			Debug.Log("Facebook ad clicked.");
		});

		interstitialAd.interstitialAdDidClose = (delegate () {
			//닫기하면 새로불러오기

			if(csStatic.instance.ui.m_IsHome)
			{
				csStatic.instance.ui.GoHome();
			}

			Debug.Log("Facebook See and Reload");
			LoadInterstitial();
		});
		Debug.Log("널인가? : " + interstitialAd);
		Debug.Log("이것은 ?"+ gameObject);
		LoadInterstitial();

	}
	public void LoadInterstitial() {
		Debug.Log("FacebookLoadStart");
		// Initiate a request to load an ad.
		interstitialAd.LoadAd();
	}
	public void ShowInterstitial() {

		if (this.isLoaded) {
			// Call this method when you are ready to show the loaded ad.
			interstitialAd.Show ();
			// Cleared right after Show so a second call can't reuse the same ad; only the load
			// callback sets it again.
			this.isLoaded = false;
		} else {
			// Same home check as the close handler, so navigation matches whether or not an ad was
			// shown.
			if(csStatic.instance.ui.m_IsHome)
			{
				csStatic.instance.ui.GoHome();
			}

			Debug.Log ("Facebook notLoad");		
			LoadInterstitial();
		}
	}


	void OnDestroy() {
		if (interstitialAd != null) {
			interstitialAd.Dispose ();
		}
		Debug.Log ("facebook was destroyed!");
	}


	public void NextScene(){

	}
}
