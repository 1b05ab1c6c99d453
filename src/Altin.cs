/*
 * Gold coin pickup: each coin clones itself three seconds after it starts, at a random spot
 * outside two lower corner areas, so coins keep appearing one after another. Touching the player
 * hides the coin, raises the shared score on the player's movement component by one and adds one
 * to the saved "altin" total. At certain scores it also pays an extra bonus, shown for one second
 * on a reward label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Altin : MonoBehaviour {

	GameObject altin;

	public GameObject PlayerObject;
	oyuncuHareket oyuncu;
	public Text odultext;
	public GameObject odulaltinobje;

	Animation animation;

	// Use this for initialization
	void Start () {
	
		oyuncu = PlayerObject.GetComponent<oyuncuHareket> ();

		altin = gameObject;

		// Every clone runs Start too, so each coin in turn schedules the next one.
		Invoke("nesne",3f);

	}

	// Update is called once per frame
	void Update () {
	}

	void nesne () {

		// With int arguments Random.Range excludes the upper bound, so x is a whole number from
		// -11 to 10 and y one from 1 to 6.
		float xpozisyon = Random.Range (-11, 11);
		float ypozisyon = Random.Range (1, 7);

		// Rerolls positions in the bottom-right and bottom-left corners; for example x 8, y 3 is
		// rejected while x 8, y 4 is kept.
		while ((xpozisyon > 7 && ypozisyon < 3.5) || (xpozisyon < -6 && ypozisyon < 3.7)) {
			xpozisyon = Random.Range (-11, 11);
			ypozisyon = Random.Range (1, 7);
		}

		// A clone takes the active state of its source, which may already be hidden after a
		// pickup, so it is activated explicitly.
		Instantiate (altin, new Vector3 (xpozisyon, ypozisyon, 0),Quaternion.Euler (90f, 0f, 0f)).SetActive (true);

	}

	void OnTriggerEnter (Collider c){

		if (c.gameObject == PlayerObject) {
			gameObject.SetActive (false);

			// A missing "altin" key reads as 0. The bonus checks run before the usual +1, so at
			// score 4 the bonus gives 5, the fifth-score check below then adds a shield charge,
			// and the final step leaves 6.
			if (oyuncu.skor == 4) {
				oyuncu.skor = oyuncu.skor + 1;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 1);
				odultext.text = " + 1";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);
			}

			if (oyuncu.skor == 9) {
				oyuncu.skor = oyuncu.skor + 2;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 2);
				odultext.text = " + 2";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);
			
			}
			if (oyuncu.skor == 24) {
				oyuncu.skor = oyuncu.skor + 5;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 5);
				odultext.text = " + 5";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);

			}
			if (oyuncu.skor == 49) {
				oyuncu.skor =  oyuncu.skor + 20;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 20);
				odultext.text = " + 20";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);

			}
			if (oyuncu.skor == 99) {
				oyuncu.skor = oyuncu.skor + 50;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 50);
				odultext.text = " + 50";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);

			}
			if (oyuncu.skor == 199) {
				oyuncu.skor =  oyuncu.skor + 200;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 200);
				odultext.text = " + 200";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);

			}
			if (oyuncu.skor == 499) {
				oyuncu.skor = oyuncu.skor + 1000;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 1000);
				odultext.text = " + 1000";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);

			}
			if (oyuncu.skor == 1999) {
				oyuncu.skor = oyuncu.skor + 10000;
				PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 10000);
				odultext.text = " + 10.000";
				odulaltinobje.SetActive (true);
				Invoke("odulkapat",1f);

			}

			// Runs after any bonus, so a score of 9 first becomes 11 and no charge is granted
			// there.
			if (oyuncu.skor % 5 == 0) {
				oyuncu.katilas++;
			}

			oyuncu.skor = oyuncu.skor + 1;
			PlayerPrefs.SetInt ("altin", PlayerPrefs.GetInt ("altin") + 1);

		}
	}

	void odulkapat () {
		odulaltinobje.SetActive (false);
	}
}
