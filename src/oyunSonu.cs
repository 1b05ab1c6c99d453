using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class oyunSonu : MonoBehaviour {

	private InterstitialAd reklamObjesi;

	public Text Skor;
	public Text highscore;
	public Text onemorechancetext;
	public GameObject PlayerObject;
	oyuncuHareket oyuncu;

	public Button playagainbutton;
	public Button onemorechancebutton;
	public Button backbutton;

	public GameObject kamera;
	public GameObject onemorechance;

	// Use this for initialization
	void Start () {

		// Loads the first interstitial now so it has time to be ready before the player asks for
		// another chance.
		YeniReklamAl (null, null);

		oyuncu = PlayerObject.GetComponent<oyuncuHareket> ();
		playagainbutton.onClick.AddListener(playagain);
		onemorechancebutton.onClick.AddListener (onemorechancefunction);
		backbutton.onClick.AddListener (back);

	}
	
	void Update () {

		Screen.SetResolution (1280,720,true);

		if (Input.GetKeyDown (KeyCode.Escape)) {

			Application.LoadLevel (0);

		}

		// The highscore is saved every frame while this screen runs, so it is kept even if
		// the scene is left without pressing a button.
		if (oyuncu.skor > PlayerPrefs.GetInt ("highscore")) {
			PlayerPrefs.SetInt ("highscore", (int)oyuncu.skor);
		}
		Skor.text = "SCORE : " + oyuncu.skor;
		highscore.text = "HIGHSCORE : " + PlayerPrefs.GetInt ("highscore");

		if (Application.internetReachability == NetworkReachability.NotReachable) {
			onemorechancetext.text = "For One More Chance" + '\n' + "Please Connect to the Internet";
			// Turning off the Button component makes the click ignored, while the button stays
			// visible with the hint text.
			onemorechancebutton.enabled = false;
		} else {
			onemorechancebutton.enabled = true;
			onemorechancetext.text = "One More Chance";
		}

	}

	void playagain () {
		Time.timeScale = 1f;
		Application.LoadLevel (1);
	}

	void onemorechancefunction () {

		// The ad is waited for in a coroutine, so the revive below happens at once and does not
		// depend on the ad loading.
		StartCoroutine(ReklamiGoster());

		Time.timeScale = 1f;

		kamera.SetActive (true);
		PlayerObject.SetActive (true);
		// Setting kinematic before the teleport and clearing it after stops leftover velocity and
		// physics from carrying into the reset position.
		PlayerObject.GetComponentInParent<Rigidbody>().isKinematic=true;
		PlayerObject.transform.position = new Vector3 (0f, 1f, 0f);
		PlayerObject.transform.localScale= new Vector3(0.6f,0.6f,0.6f);
		PlayerObject.GetComponentInParent<Rigidbody>().isKinematic=false;
		// Clears all falling balls other than the template for one second so the revived player
		// does not respawn into one.
		oyuncu.toplariyoket = true;
		Invoke ("toplariuret", 1f);
		oyuncu.buyukMu = true;
		oyuncu.buyuyebilirMi = true;
		onemorechance.SetActive (false);

	}

	void back () {
		Time.timeScale = 1f;
		Application.LoadLevel (0);
	}

	public void toplariuret () {
		oyuncu.toplariyoket = false;
	}

	// GOOGLE MOBILE ADS

	IEnumerator ReklamiGoster() {
		// Eğer reklam hazır değilse (internet bağlantısı az ise yükleme biraz zaman alabilir) hazır olana kadar bekle.
		while (!reklamObjesi.IsLoaded())
			yield return null;

		// yükleme tamamlandığında reklamı göster.
		reklamObjesi.Show();
	}

	public void YeniReklamAl(object sender, System.EventArgs args) {
		// Eğer daha önceden oluşturduğumuz bir reklam objesi varsa, onu kaldır.
		if (reklamObjesi != null)
			reklamObjesi.Destroy();

		// geçiş reklamı objesini yarat ve yükle.
		reklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		// Closing an ad triggers this method again, so a fresh interstitial is always loading for
		// the next chance.
		reklamObjesi.OnAdClosed += YeniReklamAl;
		AdRequest request = new AdRequest.Builder().Build();
		reklamObjesi.LoadAd(request);
	}

}
