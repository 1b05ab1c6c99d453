/*
 * Freeze pickup that clones itself 35 seconds after each copy starts, using the same random
 * placement as the coins. Touching the player shows the freeze effect, hides the pickup and sets
 * the shared freeze flag, which the ball scripts read to make balls kinematic. Five seconds later
 * the flag and the effect are cleared.
 */
using UnityEngine;

public class topDurdur : MonoBehaviour {

	GameObject topdurdur;

	public GameObject PlayerObject;
	public GameObject freeze;
	oyuncuHareket oyuncu;

	// Use this for initialization
	void Start () {

		oyuncu = PlayerObject.GetComponent<oyuncuHareket>();
		topdurdur = gameObject;

		Invoke ("nesne", 35f);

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

		Instantiate (topdurdur, new Vector3 (xpozisyon, ypozisyon, 0),Quaternion.Euler (-90f, 0f, 0f)).SetActive (true);

	}

	void OnTriggerEnter (Collider c){

		if (c.gameObject == PlayerObject) {
			freeze.SetActive (true);
			oyuncu.toplaridurdur=true;
			gameObject.SetActive (false);
			Invoke("toplarioynat",5f);
		}
	}

	public void toplarioynat (){
		freeze.SetActive (false);
		oyuncu.toplaridurdur=false;
	}
}
