/*
 * Main menu: wires buttons to scene loads and keeps a rewarded video ad loaded through the shared
 * ad instance. Every physics step it sends first-time players to scene 2, shows the reward button
 * only while an ad is loaded and refreshes the gold display.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Play : MonoBehaviour {

	public Button playbuton;
	public Button settingsbuton;
	public Button rewardbuton;
	public Button howtoplaybuton;
	public Text altin;
	public GameObject rewardbuttonobject;

	// Use this for initialization
	void Start () {

		Screen.SetResolution (1280,720,true);

		playbuton.onClick.AddListener (basla);
		settingsbuton.onClick.AddListener (settings);
		Time.timeScale = 1f;
		rewardbuton.onClick.AddListener (reward);
		howtoplaybuton.onClick.AddListener (howtoplay);

		RewardBasedVideoAd reklam = RewardBasedVideoAd.Instance;

		// Requests the first ad directly; later requests come from the closed handler, so a new ad
		// starts loading after each one is shown.
		YeniReklamAl (null, null);

		// The ad object is shared, so OnDestroy takes these handlers off again when the scene is
		// left.
		reklam.OnAdClosed += YeniReklamAl;
		reklam.OnAdRewarded += OyuncuyuOdullendir;


	}
	
	void FixedUpdate () {

		// A missing key reads as 0, so this redirects until some other scene stores 1.
		if (PlayerPrefs.GetInt ("ilkgiris") != 1) {
			Application.LoadLevel (2);
		}

		if(RewardBasedVideoAd.Instance.IsLoaded()) {
			rewardbuttonobject.SetActive (true);
		} else {
			rewardbuttonobject.SetActive (false);
		}

		altin.text = PlayerPrefs.GetInt ("altin").ToString ();

		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.Quit (); }
		

		}

	void basla () {
		Application.LoadLevel (1);

	}

	void settings () {
		Application.LoadLevel (2);
	}
		
	void reward () {
			RewardBasedVideoAd.Instance.Show();
	}


	public void YeniReklamAl(object sender, System.EventArgs args) {
		AdRequest reklamTalebi = new AdRequest.Builder().Build();
		RewardBasedVideoAd.Instance.LoadAd(reklamTalebi, "YOUR_REWARDED_AD_UNIT_ID");
	}

	void OyuncuyuOdullendir(object sender, Reward odul) {
		// Each completed rewarded view adds 100 to the saved gold total.
		PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 100);
	}

	void howtoplay () {
		Application.LoadLevel (3);
	}

	void OnDestroy () {
		RewardBasedVideoAd.Instance.OnAdClosed -= YeniReklamAl;
		RewardBasedVideoAd.Instance.OnAdRewarded -= OyuncuyuOdullendir;
	}
}
