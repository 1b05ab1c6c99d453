/*
 * Player controller for the play scene: it picks the saved helicopter look, moves the player by
 * tilt, keys and on-screen buttons, keeps it inside the play area and ends the run when it falls.
 * Its public fields are shared state for the pickup and ball scripts: skor and katilas are raised
 * by coins, katilastiMi is the active shield that a ball hit consumes, and toplaridurdur and
 * toplariyoket are set by the freeze and destroy pickups. A saved "ilkgirisplay" stage steps a
 * first-play hint sequence forward.
 */
using UnityEngine;
using UnityEngine.UI;

public class oyuncuHareket : MonoBehaviour {
	GameObject playerObject;
	GameObject kamera;
	GameObject altin;
	public Rigidbody PlayerBody;
	public Text ScoreText,CatchCountText;
	public float skor;
	public int katilas;
	public bool katilastiMi;
	public bool buyuyebilirMi;
	public bool buyukMu;
	public bool toplaridurdur = false;
	public bool toplariyoket = false;
	Component halo;
	public Button butonzipla;
	public Button butonkucul;
	public Button butonkalkan;
	public Button butonpause;
	public Button butonresume;
	public Button butonhome;
	public Button audiobutton1;
	public Button audiobutton2;
	public GameObject helikopterkucuk;
	public GameObject helikopterbuyuk;
	public GameObject pauseobject;
	public GameObject resumeobject;
	public GameObject homeobject;
	public GameObject audio1object;
	public GameObject audio2object;
	public GameObject VariantOneLarge;
	public GameObject VariantOneSmall;
	public GameObject VariantTwoLarge;
	public GameObject VariantTwoSmall;
	public GameObject VariantThreeLarge;
	public GameObject VariantThreeSmall;
	public GameObject VariantFourLarge;
	public GameObject VariantFourSmall;
	public GameObject VariantFiveLarge;
	public GameObject VariantFiveSmall;
	public GameObject phonerotate;
	public GameObject firsttouch;
	public GameObject firsttouch2;


	/// <summary>
	/// Index of the saved helicopter look; Start falls back to the first variant for 0 and for any
	/// value outside 0 to 4.
	/// </summary>
	private int oyuncusecim = 0;
	// Use this for initialization

	AudioSource audiosource;
	public AudioClip jump, gold, shield, freeze, destroy;
	void Start () {
	
		audiosource = GetComponent<AudioSource> ();

		toplaridurdur = false;
		toplariyoket = false;
		buyuyebilirMi = true;
		buyukMu = true;
		playerObject = GameObject.Find ("Oyuncu");
		kamera = GameObject.Find ("Kamera");
		PlayerBody = playerObject.GetComponent<Rigidbody> ();
		// Fetched by type name as a plain Component, so its enabled flag is later set through
		// reflection rather than a typed property.
		halo = playerObject.GetComponent ("Halo");

		butonzipla.onClick.AddListener (zipla);
		butonkucul.onClick.AddListener (kucul);
		butonkalkan.onClick.AddListener (kalkan);
		butonpause.onClick.AddListener (pause);
		butonresume.onClick.AddListener (resume);
		butonhome.onClick.AddListener (home);
		audiobutton1.onClick.AddListener (mute);
		audiobutton2.onClick.AddListener (unmute);

		// PlayerPrefs returns the given default 0 when no look has been chosen.
		oyuncusecim = PlayerPrefs.GetInt ("oyuncu", 0);

		switch (oyuncusecim) {
		case 0:
			VariantOneLarge.SetActive (true);
			helikopterbuyuk = VariantOneLarge;
			VariantOneSmall.SetActive (true);
			helikopterkucuk = VariantOneSmall;
			break;
		case 1:
			VariantTwoLarge.SetActive (true);
			helikopterbuyuk = VariantTwoLarge;
			VariantTwoSmall.SetActive (true);
			helikopterkucuk = VariantTwoSmall;
			break;
		case 2:
			VariantThreeLarge.SetActive (true);
			helikopterbuyuk = VariantThreeLarge;
			VariantThreeSmall.SetActive (true);
			helikopterkucuk = VariantThreeSmall;
			break;
		case 3:
			VariantFourLarge.SetActive (true);
			helikopterbuyuk = VariantFourLarge;
			VariantFourSmall.SetActive (true);
			helikopterkucuk = VariantFourSmall;
			break;
		case 4:
			VariantFiveLarge.SetActive (true);
			helikopterbuyuk = VariantFiveLarge;
			VariantFiveSmall.SetActive (true);
			helikopterkucuk = VariantFiveSmall;
			break;

		default:
			VariantOneLarge.SetActive (true);
			helikopterbuyuk = VariantOneLarge;
			VariantOneSmall.SetActive (true);
			helikopterkucuk = VariantOneSmall;
			break;

		}

	}
	
	void FixedUpdate () {

		Screen.SetResolution (1280,720,true);

		// Flipping the hint every physics step makes it blink.
		if (firsttouch2.activeSelf == true) {
			firsttouch2.SetActive (false);
		} else {
			firsttouch2.SetActive(true);
		}

		// Hint stage 0 asks for tilting until the player leaves the band from -0.65 to 1.3 on x.
		// Stage 1 waits for a rise above y 1 and moves the hint, stage 2 waits for the small size,
		// and stage 3 ends once a shield is active by storing 4. Each check reads the stage again,
		// so one step can pass several stages when their conditions already hold.
		if (PlayerPrefs.GetInt ("ilkgirisplay") == 0) {
			phonerotate.SetActive (true);
			if (playerObject.transform.position.x > 1.3f || playerObject.transform.position.x < -0.65f) {
				phonerotate.SetActive (false); firsttouch.SetActive (true); PlayerPrefs.SetInt ("ilkgirisplay", 1);
			}
		}

		if (PlayerPrefs.GetInt ("ilkgirisplay") == 1) {

			if (playerObject.transform.position.y > 1f) { firsttouch.transform.position = new Vector3 (10f, -2.95f, -87.5f); PlayerPrefs.SetInt ("ilkgirisplay", 2); }

		}

		if (PlayerPrefs.GetInt ("ilkgirisplay") == 2) {
			// A lossyScale under 0.6 means the small size of 0.3; the hint for the shield button
			// appears only when exactly one charge is held.
			if (playerObject.transform.lossyScale.x < 0.6) {
				PlayerPrefs.SetInt ("ilkkucul", 1);
				firsttouch.SetActive (false);
				if (PlayerPrefs.GetInt ("ilkkucul") == 1 && katilas == 1) {
					firsttouch.SetActive (true);
					firsttouch.transform.position = new Vector3 (-8.65f,-1.3f,-87.5f);
					PlayerPrefs.SetInt ("ilkgirisplay", 3); 
				}
			}
		}

		if (PlayerPrefs.GetInt ("ilkgirisplay") == 3 && katilastiMi == true) { firsttouch.SetActive (false); PlayerPrefs.SetInt ("ilkgirisplay", 4); }

		// Tilt input is divided by the saved sensitivity, so a larger setting moves the player
		// less per step.
		transform.Translate (Input.acceleration.x / PlayerPrefs.GetInt ("sensitivity"), 0f, 0f); 

		// Above y 10 the player is put back just under the ceiling and pushed down, keeping it
		// below the top edge.
		if (playerObject.transform.position.y > 10f) {
			playerObject.transform.position = new Vector3 (playerObject.transform.position.x,9.75f,playerObject.transform.position.z); 
			PlayerBody.AddForce (transform.up * (-200));
		}

		// Leaving past x 12 on either side wraps to 11.5 on the other; the half unit inside the
		// edge stops the next step from wrapping it straight back.
		if (playerObject.transform.position.x > 12f) {
			playerObject.transform.position = new Vector3(-11.5f,playerObject.transform.position.y,playerObject.transform.position.z);
		}

		if (playerObject.transform.position.x < -12f) {
			playerObject.transform.position = new Vector3(11.5f,playerObject.transform.position.y,playerObject.transform.position.z);
		}

		// The glow shows only while a shield is active.
		if(katilastiMi==true){
			halo.GetType().GetProperty("enabled").SetValue(halo,true,null);
		}
		else {
			halo.GetType().GetProperty("enabled").SetValue(halo,false,null);
		}

		// Falling below y -1 ends the run: player and camera are hidden and time stops; the ball
		// scripts watch the same height for the game-over sound.
		if (playerObject.transform.position.y < -1) {
			playerObject.SetActive(false);
			kamera.SetActive(false);	
			Time.timeScale = 0f;
		}

		ScoreText.text = skor.ToString ();
		CatchCountText.text = katilas.ToString ();
		// Keyboard controls repeat the on-screen buttons below, except that the keyboard jump
		// needs y under 6 rather than 6.5.
		if (Input.GetKeyDown ("up")) { 
			if(playerObject.transform.position.y<6){
			audiosource.PlayOneShot(jump, .1f);
			PlayerBody.AddForce (transform.up * 350);
			}
		} 

		if (Input.GetKey ("right")) {
			PlayerBody.AddForce (transform.right * 20);
		}
		if (Input.GetKey ("left")) {
			PlayerBody.AddForce (transform.right * -20);
		}
		if (Input.GetKeyDown ("down")) {
			if (buyukMu == true) {
					playerObject.transform.localScale = new Vector3 (0.3f,0.3f,0.3f);
					buyukMu = false;
			} else if(buyukMu == false && buyuyebilirMi==true){
			// Growing back to 0.6 lifts the player by one unit, and is refused while it is inside
			// a "buyumeizni" trigger.
			playerObject.transform.localScale= new Vector3(0.6f,0.6f,0.6f); playerObject.transform.position = new Vector3 (playerObject.transform.position.x,playerObject.transform.position.y+1f,playerObject.transform.position.z); buyukMu = true;}
		}
		if(Input.GetKeyDown("space") && katilas>0) {
			katilas--;
			katilastiMi=true;
			audiosource.PlayOneShot(shield);
		}


		// Both looks were switched on in Start; toggling only the large one every step alternates
		// between showing both and showing just the small one.
		if (helikopterbuyuk.activeSelf == true) {
			helikopterbuyuk.SetActive (false);
		} else {
			helikopterbuyuk.SetActive (true);
		}


		// A saved volume of 0 means sound on; mute stores 1 and unmute stores 0.
		if (PlayerPrefs.GetInt ("volume") == 0) {
			audiosource.volume = 1f;
			audio1object.SetActive (true);
			audio2object.SetActive (false);
		}else{
			audiosource.volume = 0;
			audio1object.SetActive (false);
			audio2object.SetActive (true);
		}

	}

	//BUTON TO BUTTON KODLARI

	void zipla () {
		// Reads this object's own height, unlike the keyboard jump, which uses the object found as
		// "Oyuncu".
		if(gameObject.transform.position.y<6.5){
			audiosource.PlayOneShot(jump, .1f);
			PlayerBody.AddForce (transform.up * 350);
		}
	}

	void kucul () {
		if (buyukMu == true) {
			playerObject.transform.localScale = new Vector3 (0.3f,0.3f,0.3f);
			buyukMu = false;
		} else if(buyukMu == false && buyuyebilirMi==true){
			playerObject.transform.localScale= new Vector3(0.6f,0.6f,0.6f);
			// Same resize as the down key, including the one-unit lift on growing.
			playerObject.transform.position = new Vector3 (playerObject.transform.position.x,playerObject.transform.position.y+1f,playerObject.transform.position.z); 
			buyukMu = true;
		}
	}

	void kalkan () {
		// Uses up one charge for a shield; the ball that next hits the player clears it instead of
		// ending the run.
		if(katilas>0) {
			katilas--;
			katilastiMi=true;
			audiosource.PlayOneShot(shield);
		}
	}

	void pause () {
		resumeobject.SetActive (true);
		pauseobject.SetActive (false);
		homeobject.SetActive (true);
		// A time scale of 0 stops FixedUpdate, so movement and hints freeze until resume or home
		// sets it back to 1.
		Time.timeScale=0 ;
	}

	void resume () {
		pauseobject.SetActive (true);
		resumeobject.SetActive (false);
		homeobject.SetActive (false);
		Time.timeScale=1;
	}
		
	void home () {
		
		pauseobject.SetActive (true);
		resumeobject.SetActive (false);
		// Time is restored before loading so the next scene does not start frozen.
		Time.timeScale=1;
		homeobject.SetActive (false);
		Application.LoadLevel (0);
	}

	void OnTriggerStay (Collider c){
		if(c.tag=="buyumeizni"){
			// Stays false for as long as the player overlaps such a trigger, which keeps a small
			// player from growing into it.
			buyuyebilirMi = false;
			}
		}
	void OnTriggerExit (Collider c){
		if(c.gameObject.tag=="buyumeizni"){
			buyuyebilirMi = true;
		}

	}

	void OnTriggerEnter (Collider c){
		
			// Only plays sounds; the coin, freeze and destroy objects apply their own effects.
			if(c.gameObject.tag=="altin"){
			audiosource.PlayOneShot(gold, .1f);
		}
		else if(c.gameObject.tag=="topdurdur") {
			audiosource.PlayOneShot(freeze,1);
		} else if (c.gameObject.tag == "topyoket") {
			audiosource.PlayOneShot(destroy,1);
		}
	}

	void mute () {
		PlayerPrefs.SetInt ("volume", 1);
	}
	void unmute () {
		PlayerPrefs.SetInt ("volume", 0);
	}
}
