/*
 * Destroy pickup that clones itself 50 seconds after each copy starts, placed like the coins.
 * Touching the player shows the shock effect, hides the pickup and sets the shared flag that makes
 * every ball script hide all balls but the first. One second later the flag and the effect are
 * reset.
 */
using UnityEngine;

public class topYoket : MonoBehaviour {

	GameObject topyoket;

	public GameObject PlayerObject;
	public GameObject shock;
	oyuncuHareket oyuncu;

	// Use this for initialization
	void Start () {

		oyuncu = PlayerObject.GetComponent<oyuncuHareket>();
		topyoket = gameObject;

		Invoke ("nesne", 50f);

	}

	// Update is called once per frame
	void Update () {
	}

	void nesne () {

		float xpozisyon = Random.Range (-11, 11);
		float ypozisyon = Random.Range (1, 7);

		while ((xpozisyon > 7 && ypozisyon < 3.5) || (xpozisyon < -6 && ypozisyon < 3.7)) {
			xpozisyon = Random.Range (-11, 11);
			ypozisyon = Random.Range (1, 7);
		}

		Instantiate (topyoket, new Vector3 (xpozisyon, ypozisyon, 0),Quaternion.Euler (0f, 90f, 0f)).SetActive (true);

	}

	void OnTriggerEnter (Collider c){

		if (c.gameObject == PlayerObject) {
			shock.SetActive (true);
			oyuncu.toplariyoket=true;
			gameObject.SetActive (false);
			Invoke("toplariuret",1f);
		}
	}

	public void toplariuret (){
		shock.SetActive (false);
		oyuncu.toplariyoket=false;
	}
}
