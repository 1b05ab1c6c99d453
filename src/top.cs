/*
 * Ball behaviour: every ball clones the object found as "Top" once, at a random x high above the
 * field, so the number of balls keeps growing. Each physics step, each ball applies the pickup
 * flags from the player component to every ball tagged "top". While the destroy flag is set it
 * hides all balls but the first, and while the freeze flag is set it makes them kinematic. A ball
 * hitting the player ends the run unless a shield is active, which that hit consumes.
 */
using UnityEngine;

public class top : MonoBehaviour {

	GameObject[] toplar;

	public GameObject PlayerObject;
	public GameObject fire;
	public GameObject electricity;
	public GameObject smoke;
	public GameObject rain;
	GameObject kamera;
	GameObject ilktop;
	oyuncuHareket oyuncu;
	Component halo;
	public int katilas;
	public bool katilastiMi;
	public int uretmezamani;
	public Material[] material;

	int topsecim;

	AudioSource audiosource;
	public AudioClip ballkick, gameover;

	// Use this for initialization
	void Start () {

		audiosource = GetComponent<AudioSource> ();
	
		kamera = GameObject.Find ("Kamera");
		ilktop = GameObject.Find ("Top");
		oyuncu = PlayerObject.GetComponent<oyuncuHareket>();
		halo = ilktop.GetComponent ("Halo");
		// The glow read here belongs to the ball found as "Top", not to this clone, and starts
		// off.
		halo.GetType().GetProperty("enabled").SetValue(halo,false,null);
		uretmezamani = 4;
		if(oyuncu.toplaridurdur == true)
			uretmezamani = 6;
		// Each ball spawns one new ball 4 seconds after its Start, or 6 when it starts while the
		// balls are frozen. The value set later in FixedUpdate does not change a call already
		// scheduled.
		Invoke ("nesne", uretmezamani);
		// The saved ball style picks material 0 to 7, so the array needs eight entries. Styles 3
		// to 7 also switch on the glow or an effect object, and any other value tints the ball
		// grey.
		Renderer r = GetComponent<Renderer> ();

		topsecim = PlayerPrefs.GetInt ("top");

		switch (topsecim) {
		case 0:
			r.material = material[0];
			break;
		case 1:
			r.material = material[1];
			break;
		case 2:
			r.material = material[2];
			break;
		case 3:
			r.material = material[3];
			halo.GetType().GetProperty("enabled").SetValue(halo,true,null);
			break;
		case 4:
			r.material = material[4];
			electricity.SetActive(true);
			break;
		case 5:
			r.material = material[5];
			smoke.SetActive(true);
			break;
		case 6:
			r.material = material[6];
			rain.SetActive(true);
			break;
		case 7:
			r.material = material[7];
			fire.SetActive(true);
			break;

		default:
			r.material.color = Color.grey;
			break;
		

		}

	
	}
	
	void FixedUpdate () {

		// FindGameObjectsWithTag returns only active objects, so the second search below skips the
		// balls just hidden.
		toplar = GameObject.FindGameObjectsWithTag("top");
	
		katilas = oyuncu.katilas;
		katilastiMi = oyuncu.katilastiMi;

		if (oyuncu.toplariyoket == true) {
				for (int i = 0; i < toplar.Length; i++) {
					// The first ball is kept so there is always a source left to clone.
					if (toplar [i] != ilktop) {
							toplar [i].SetActive (false);
					}
				}

		}

		toplar = GameObject.FindGameObjectsWithTag("top");
		if(oyuncu.toplaridurdur == true) {
			for (int i=0; i<toplar.Length; i++){
				toplar[i].GetComponentInParent<Rigidbody>().isKinematic=true;
			}
		}else if(oyuncu.toplaridurdur == false) {
			for (int i=0; i<toplar.Length; i++){
				toplar[i].GetComponentInParent<Rigidbody>().isKinematic=false;
			}
		}
		if(oyuncu.toplaridurdur == true)
			uretmezamani = 6;
		else uretmezamani = 4;

		// This check runs on every ball each step while the player is below -1.
		if (PlayerObject.transform.position.y < -1) {

			audiosource.PlayOneShot (gameover);

		}
		if (PlayerPrefs.GetInt ("volume") == 0) {
			audiosource.volume = 1f;
		} else {
			audiosource.volume = 0f;
		}

		}

	void nesne () {

		// Integer arguments give x from -13 to 12; y 15 puts the new ball above the field.
		float xpozisyon = Random.Range (-13, 13);
		float ypozisyon = 15f;

		Instantiate (ilktop, new Vector3 (xpozisyon, ypozisyon, 0), Quaternion.identity); 
	}

	void OnCollisionEnter (Collision c) {

		// A shield absorbs one hit: it is cleared and the ball bounces off with a kick sound.
		if(oyuncu.katilastiMi==true){
		if(c.gameObject == PlayerObject) {
				audiosource.PlayOneShot(ballkick);
				oyuncu.katilastiMi=false;
			}
		} else {
			if (c.gameObject == PlayerObject) {
			audiosource.PlayOneShot (gameover);
			PlayerObject.SetActive (false);
			kamera.SetActive (false);	
			Time.timeScale = 0f;
			}
		}
	}


}
