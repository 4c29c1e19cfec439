/*
 * Keeps one ad and store-link manager alive across scenes, serving AdMob and Unity Ads. Start
 * initializes both networks, shows a top AdMob banner and preloads an AdMob interstitial and
 * rewarded video. Interstitial and rewarded requests try Unity Ads first and fall back to AdMob,
 * and each AdMob show at once requests a replacement. A finished Unity rewarded video and the
 * AdMob reward event both end in userCompletedRewardedVideo, which calls the Store in the scene.
 * Serialized flags choose which store page and privacy link open.
 */
using System;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class AdsInAppManager : MonoBehaviour
{

#region Admob Ads
	string appId = "YOUR_ADMOB_APP_ID";
	/// <summary>
	/// Assigned in Start rather than here, and the fetch methods read them, so they must be set
	/// before any fetch runs.
	/// </summary>
	string admobBannerId; 
	string admobInterstitialId;
	string admobRewardedVideoId;

	BannerView admobBannerView;
	InterstitialAd admobInterstitial;
	RewardBasedVideoAd admobRewardedVideo;
#endregion  ADMOB

#region Single Instance
	/// <summary>
	/// Set by the first Awake; any later copy destroys itself, so all callers reach the same banner
	/// and loaded ads.
	/// </summary>
	private static AdsInAppManager instance =  null;
#endregion Single Instance

#region Game Id
	/// <summary>
	/// The link methods test these flags in the order Cyderex, Action3D, Mivino, LanteVia; the
	/// first true one wins, and if none is set nothing opens.
	/// </summary>
	[SerializeField]
	bool Cyderex;
	[SerializeField]
	bool Action3D;
	[SerializeField]
	bool Mivino;
	[SerializeField]
	bool LanteVia;
#endregion Game Id

	private string rewardedScene;
	private string UnityGameID = "YOUR_UNITY_GAME_ID";

#region Single Instance
	void Awake() {
		if(instance){
			// A destroyed duplicate never reaches Start, so the ad networks are initialized only
			// by the kept instance.
			DestroyImmediate(this.gameObject);
		}
		else{
			DontDestroyOnLoad(this.gameObject);
			instance = this;
		}
	}
#endregion Single Instance

	void Start(){
		MobileAds.Initialize(appId);

		// Unity initialize.
		Advertisement.Initialize (UnityGameID, true);

		// Admob Initialize
		admobBannerId              =   "YOUR_ADMOB_BANNER_ID";
		admobInterstitialId        =   "YOUR_ADMOB_INTERSTITIAL_ID";
		admobRewardedVideoId       =   "YOUR_ADMOB_REWARDED_VIDEO_ID";

		// Show Admob Banner
		fetchAdmobBannerAd();

		// Fetch Admob Interstitial
		fetchAdmobInterstitial();

		// Fetch Admob Rewarded Video
		fetchAdmobRewardedVideo();
		// Must follow fetchAdmobRewardedVideo, because admobRewardedVideo is null until that call
		// assigns it.
		admobRewardedVideo.OnAdRewarded     += HandleRewardBasedVideoRewarded;

		DontDestroyOnLoad (gameObject);
	}

	public void ShowIntersitialAds(){
		// The parameterless IsReady checks Unity's default placement; AdMob is tried only when it
		// is not ready, and if neither is ready nothing is shown.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
		else if(isAdmobInterstitialAvailable()){
			showAdmobInterstitial();
		}
	}

	private void userCompletedRewardedVideo(){
		Debug.Log("Give my reward");
		// Requires a Store component in the loaded scene at the moment the reward arrives.
		FindObjectOfType<Store>().userCompletedChartboostVideo();
	}

	public bool isRewardedVideoAvailable(){
		if( isUnityRewardedVideoAvailable() ||
		    isAdmobRewardedVideoAvailable() 
		  ){
			return true;
		}
		return false;
	}

	// show Rewarded video based on priority
	public void showRewardedVideo(){
		if(isUnityRewardedVideoAvailable()){
			showUnityRewardedVideo();
		}
		else if(isAdmobRewardedVideoAvailable()){
			showAdmobRewardedVideo();
		}
	}

	// Unity Ads
	// -----------------------------------
	public bool isUnityRewardedVideoAvailable(){
		return Advertisement.IsReady ("rewardedVideo");
	}

	private void showUnityRewardedVideo(){
		ShowOptions options = new ShowOptions();
		// Only the Finished branch of HandleShowResult grants the reward; Skipped and Failed just
		// log.
		options.resultCallback = HandleShowResult;

		Advertisement.Show("rewardedVideo", options); 
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			break;
		case ShowResult.Finished:
			Debug.Log ("Video completed. User rewarded ");
			userCompletedRewardedVideo ();
			break;
		}
	}

	//Admob SHow
		
	// banner admob			
	private void fetchAdmobBannerAd(){
		// This same view is later hidden and reshown by hideBannerAd and showBannerAd.
		admobBannerView = new BannerView(admobBannerId, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		admobBannerView.LoadAd(request);
		admobBannerView.Show();
	}

	private void fetchAdmobInterstitial(){
		// Each fetch builds a new InterstitialAd, replacing the one already shown.
		admobInterstitial   = new InterstitialAd(admobInterstitialId);
		AdRequest request = new AdRequest.Builder().Build();
		admobInterstitial.LoadAd(request);
	}

	private void fetchAdmobRewardedVideo(){
		// Instance is a shared object, so refetching keeps the OnAdRewarded handler attached in
		// Start.
		admobRewardedVideo  = RewardBasedVideoAd.Instance;
		AdRequest request = new AdRequest.Builder().Build();
		admobRewardedVideo.LoadAd(request, admobRewardedVideoId);
	}


	private bool isAdmobRewardedVideoAvailable(){
		return admobRewardedVideo.IsLoaded();
	}

	private bool isAdmobInterstitialAvailable(){
		return admobInterstitial.IsLoaded();
	}

	private void showAdmobInterstitial(){
		// Loading the next ad right after Show lets isAdmobInterstitialAvailable become true again
		// once that load completes.
		admobInterstitial.Show();
		//Request new Ads
		fetchAdmobInterstitial();
	}

	private void showAdmobRewardedVideo(){
		admobRewardedVideo.Show();
		//Request new Ads
		fetchAdmobRewardedVideo();
	}


	// Reward given when the video was watched.
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		// AdMob's counterpart of the Finished case in HandleShowResult; both routes give the same
		// reward.
		userCompletedRewardedVideo();
	}
		
	public void hideBannerAd(){
		admobBannerView.Hide();

	}

	public void showBannerAd(){
		admobBannerView.Show();	
	}

#region Rate us
	// Rate us
	public void showRateUs(){
		// The market scheme opens the store page for this app's own identifier.
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}
#endregion Rate us

#region More Apps
	// More Apps
	public void showMoreApps(){
		if(Cyderex){
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000001");
		}
		else if(Action3D){
			Application.OpenURL ("http://play.google.com/store/apps/dev?id=0000000000000000002");
		}
		else if(Mivino){
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000003");
		}
		else if(LanteVia){
			Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000003");
		}
	}
#endregion More Apps

#region PrivacyPolicyButtonPressed
	public void PrivacyPolicyButtonPressed()
	{
		if (Cyderex) {
			Application.OpenURL ("http://www.policies.example/2018/08/policy-one.html");
		} else if(Action3D){
			Application.OpenURL("http://policies.example/2018/08/policy-two.html");
		} else if(Mivino){
			Application.OpenURL ("http://www.policies.example/2018/09/policy-three.html");
		}  else if(LanteVia){
			Application.OpenURL ("http://www.policies.example/2018/09/policy-four.html");
		}
	}
#endregion PrivacyPolicyButtonPressed


#region OnDestroy
	void OnDestroy() {
		// Only the registered instance clears the static, so destroying a duplicate leaves the
		// live one in place.
		if (instance == this) {
			instance = null;
		}
	}
#endregion OnDestroy
}
