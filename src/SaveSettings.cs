/*
 * Runs a settings and shop screen whose state lives entirely in PlayerPrefs. Start wires every
 * button to a handler and loads the stored sensitivity into the slider. After that, Update runs
 * every frame: it re-reads the selected copter ("oyuncu") and ball ("top") to move two tick
 * markers, saves the slider, checks the gift code field, refreshes the "altin" text and shows the
 * unlock objects for owned items. Each paid item handler either selects an owned item or, if the
 * "altin" balance covers the price, marks it owned and deducts the price. A later click then
 * selects it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SaveSettings : MonoBehaviour
{

    /// <summary>
    /// Overwritten every frame with the stored "altin" balance.
    /// </summary>
    public Text altin;

    public Button basicbutton;

    public Button footballbutton;

    public Button basketballbutton;

    public Button lightballbutton;

    public Button electricityballbutton;

    public Button smokeballbutton;

    public Button rainballbutton;

    public Button fireballbutton;

    public Button orangecopterbutton;

    public Button bluecopterbutton;

    public Button greencopterbutton;

    public Button purplecopterbutton;

    public Button yellowcopterbutton;

    public Button backbutton;

    /// <summary>
    /// Loaded once in Start and written back to PlayerPrefs as an int every frame.
    /// </summary>
    public Slider sensitivity;

    /// <summary>
    /// Read every frame; a matching code adds to the "altin" balance once.
    /// </summary>
    public InputField giftcode;
    public GameObject giftcodeobje;

    /// <summary>
    /// Marker moved to the slot of the selected ball.
    /// </summary>
    public GameObject tik1;

    /// <summary>
    /// Marker moved to the slot of the selected copter.
    /// </summary>
    public GameObject tik2;

    /// <summary>
    /// Indices 1–4 follow copter1–copter4 and 6–12 follow ball1–ball7; indices 0 and 5 are not
    /// touched here. An owned ball7 needs at least 13 entries.
    /// </summary>
    public GameObject[] unlocks;

    /// <summary>
    /// Per-frame copy of the "oyuncu" key.
    /// </summary>
    int oyuncusecim;

    /// <summary>
    /// Per-frame copy of the "top" key.
    /// </summary>
    int topsecim;

    // Use this for initialization
    void Start()
    {
        // Each lambda only forwards to a private handler, and every handler writes straight to
        // PlayerPrefs.
        basicbutton.onClick.AddListener(() => basicball());
        footballbutton.onClick.AddListener(() => football());
        basketballbutton.onClick.AddListener(() => basketball());
        lightballbutton.onClick.AddListener(() => lightball());
        electricityballbutton.onClick.AddListener(() => electricityball());
        smokeballbutton.onClick.AddListener(() => smokeball());
        rainballbutton.onClick.AddListener(() => rainball());
        fireballbutton.onClick.AddListener(() => fireball());

        orangecopterbutton.onClick.AddListener(() => orangecopter());
        bluecopterbutton.onClick.AddListener(() => bluecopter());
        greencopterbutton.onClick.AddListener(() => greencopter());
        purplecopterbutton.onClick.AddListener(() => purplecopter());
        yellowcopterbutton.onClick.AddListener(() => yellowcopter());

        backbutton.onClick.AddListener(() => back());

        // GetInt returns 0 for a key that was never saved, so on a first run the slider starts at
        // 0, clamped to its range.
        sensitivity.value = PlayerPrefs.GetInt("sensitivity");

    }

    // Update is called once per frame
    void Update()
    {
        // Requests 1280x720 fullscreen on every frame, not just once.
        Screen.SetResolution(1280, 720, true);
        // On the first launch the flag is set and scene 0 is loaded. The rest of this Update still
        // runs, and later checks find 1 and skip this branch.
        if (PlayerPrefs.GetInt("ilkgiris") != 1)
        {
            PlayerPrefs.SetInt("ilkgiris", 1);

            Application.LoadLevel(0);
        }

        // Read every frame, so a selection made by a handler moves the marker on the next frame.
        oyuncusecim = PlayerPrefs.GetInt("oyuncu");

        topsecim = PlayerPrefs.GetInt("top");


            // Copter indices 0–4 sit along y = -3. Any other value falls to the default, the same
            // slot as index 0.
            switch (oyuncusecim)
            {

                case 0:

                    tik2.transform.position = new Vector3(-7, -3, 0);

                    break;

                case 1:

                    tik2.transform.position = new Vector3(-5.4f, -3, 0);

                    break;

                case 2:

                    tik2.transform.position = new Vector3(-3.68f, -3, 0);

                    break;

                case 3:

                    tik2.transform.position = new Vector3(-1.9f, -3, 0);

                    break;

                case 4:

                    tik2.transform.position = new Vector3(0, -3, 0);

                    break;

                default:

                    tik2.transform.position = new Vector3(-7, -3, 0);

                    break;

            }



            // Ball slots form two rows of four: indices 0–3 at y = 2.75 with x at -7, -2.5, 2.5
            // and 7, and indices 4–7 at y = 0 with the same x values. For example, top = 5 gives
            // (-2.5, 0, 0).
            switch (topsecim)
            {

                case 0:

                    tik1.transform.position = new Vector3(-7, 2.75f, 0);

                    break;

                case 1:

                    tik1.transform.position = new Vector3(-2.5f, 2.75f, 0);

                    break;

                case 2:

                    tik1.transform.position = new Vector3(2.5f, 2.75f, 0);

                    break;

                case 3:

                    tik1.transform.position = new Vector3(7, 2.75f, 0);

                    break;

                case 4:

                    tik1.transform.position = new Vector3(-7, 0, 0);

                    break;

                case 5:

                    tik1.transform.position = new Vector3(-2.5f, 0, 0);

                    break;

                case 6:

                    tik1.transform.position = new Vector3(2.5f, 0, 0);

                    break;

                case 7:

                    tik1.transform.position = new Vector3(7, 0, 0);

                    break;

                default:

                    tik1.transform.position = new Vector3(-7, 2.75f, 0);

                    break;

            }



        // The cast drops the fraction, so a slider value of 7.9 is saved as 7.
        PlayerPrefs.SetInt("sensitivity", (int)sensitivity.value);

        // The flag key makes each code pay out only once, even though the text stays in the field
        // on later frames. For example, a balance of 200 becomes 15200, the flag becomes 1, and
        // the next frame's check fails.
        if (giftcode.text == "18112015" && PlayerPrefs.GetInt("giftcodetarih") != 1)
        {
            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") + 15000);

            PlayerPrefs.SetInt("giftcodetarih", 1);

            Destroy(giftcodeobje);

        }
            

        // A second code, on its own flag, pays 500 in the same way.
        if (giftcode.text == "Ayla" && PlayerPrefs.GetInt("giftcodeayla") != 1)
        {
            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") + 500);

            PlayerPrefs.SetInt("giftcodeayla", 1);
            Destroy(giftcodeobje);

        }

        // Shown after any redemption in this frame, so the text matches the stored balance.
        altin.text = PlayerPrefs.GetInt("altin").ToString();

        // Unlock objects are only ever activated here, never hidden again.
        if (PlayerPrefs.GetInt("copter1") == 1)
        {

            unlocks[1].SetActive(true);

        }

        if (PlayerPrefs.GetInt("copter2") == 1)
        {

            unlocks[2].SetActive(true);

        }

        if (PlayerPrefs.GetInt("copter3") == 1)
        {

            unlocks[3].SetActive(true);

        }

        if (PlayerPrefs.GetInt("copter4") == 1)
        {

            unlocks[4].SetActive(true);

        }

        // Ball ownership keys ball1–ball7 map to unlocks indices 6–12.
        if (PlayerPrefs.GetInt("ball1") == 1)
        {

            unlocks[6].SetActive(true);

        }

        if (PlayerPrefs.GetInt("ball2") == 1)
        {

            unlocks[7].SetActive(true);

        }

        if (PlayerPrefs.GetInt("ball3") == 1)
        {

            unlocks[8].SetActive(true);

        }

        if (PlayerPrefs.GetInt("ball4") == 1)
        {

            unlocks[9].SetActive(true);

        }

        if (PlayerPrefs.GetInt("ball5") == 1)
        {

            unlocks[10].SetActive(true);

        }

        if (PlayerPrefs.GetInt("ball6") == 1)
        {

            unlocks[11].SetActive(true);

        }

        if (PlayerPrefs.GetInt("ball7") == 1)
        {

            unlocks[12].SetActive(true);

        }

        // Returns to scene 0 like back, but does not reset Time.timeScale.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            Application.LoadLevel(0);

        }
    }

    /// <summary>
    /// The default ball costs nothing and has no ownership check.
    /// </summary>
    private void basicball()
    {

        PlayerPrefs.SetInt("top", 0);


    }

    /// <summary>
    /// Shows the pattern every paid item shares: if the item is owned, select it; otherwise buy it
    /// when affordable, without selecting. With 150 and ball1 not owned, the first click leaves 50
    /// and the second click sets top to 1. With 99, nothing changes.
    /// </summary>
    private void football()
    {

        if (PlayerPrefs.GetInt("ball1") == 1)
        {

            PlayerPrefs.SetInt("top", 1);

        }
        else if (PlayerPrefs.GetInt("altin") >= 100)
        {

            PlayerPrefs.SetInt("ball1", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 100);

        }

    }

    /// <summary>
    /// Same pattern as football; costs 250, selects index 2.
    /// </summary>
    private void basketball()
    {

        if (PlayerPrefs.GetInt("ball2") == 1)
        {

            PlayerPrefs.SetInt("top", 2);


        }
        else if (PlayerPrefs.GetInt("altin") >= 250)
        {

            PlayerPrefs.SetInt("ball2", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 250);


        }

    }

    /// <summary>
    /// Costs 500, selects index 3.
    /// </summary>
    private void lightball()
    {

        if (PlayerPrefs.GetInt("ball3") == 1)
        {

            PlayerPrefs.SetInt("top", 3);


        }
        else if (PlayerPrefs.GetInt("altin") >= 500)
        {

            PlayerPrefs.SetInt("ball3", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 500);

        }

    }

    /// <summary>
    /// Costs 1250, selects index 4.
    /// </summary>
    private void electricityball()
    {

        if (PlayerPrefs.GetInt("ball4") == 1)
        {

            PlayerPrefs.SetInt("top", 4);


        }
        else if (PlayerPrefs.GetInt("altin") >= 1250)
        {

            PlayerPrefs.SetInt("ball4", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 1250);

        }

    }

    /// <summary>
    /// Costs 1250, selects index 5.
    /// </summary>
    private void smokeball()
    {
        if (PlayerPrefs.GetInt("ball5") == 1)
        {

            PlayerPrefs.SetInt("top", 5);


        }
        else if (PlayerPrefs.GetInt("altin") >= 1250)
        {

            PlayerPrefs.SetInt("ball5", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 1250);


        }

    }

    /// <summary>
    /// Costs 1250, selects index 6.
    /// </summary>
    private void rainball()
    {

        if (PlayerPrefs.GetInt("ball6") == 1)
        {

            PlayerPrefs.SetInt("top", 6);


        }
        else if (PlayerPrefs.GetInt("altin") >= 1250)
        {

            PlayerPrefs.SetInt("ball6", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 1250);

        }

    }

    /// <summary>
    /// The highest price, 2500; selects index 7.
    /// </summary>
    private void fireball()
    {

        if (PlayerPrefs.GetInt("ball7") == 1)
        {

            PlayerPrefs.SetInt("top", 7);


        }
        else if (PlayerPrefs.GetInt("altin") >= 2500)
        {

            PlayerPrefs.SetInt("ball7", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 2500);


        }



    }

    /// <summary>
    /// The default copter is free and always selectable.
    /// </summary>
    public void orangecopter()
    {

        PlayerPrefs.SetInt("oyuncu", 0);

    }

    /// <summary>
    /// Each of the four paid copters costs 750; this one owns copter1 and selects index 1.
    /// </summary>
    private void bluecopter()
    {


        if (PlayerPrefs.GetInt("copter1") == 1)
        {


            PlayerPrefs.SetInt("oyuncu", 1);



        }
        else if (PlayerPrefs.GetInt("altin") >= 750)
        {

            PlayerPrefs.SetInt("copter1", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 750);

        }



    }

    /// <summary>
    /// Buys copter2, or selects index 2 once it is owned.
    /// </summary>
    private void greencopter()
    {


        if (PlayerPrefs.GetInt("copter2") == 1)
        {


            PlayerPrefs.SetInt("oyuncu", 2);


        }
        else if (PlayerPrefs.GetInt("altin") >= 750)
        {

            PlayerPrefs.SetInt("copter2", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 750);


        }



    }

    /// <summary>
    /// Buys copter3, or selects index 3 once it is owned.
    /// </summary>
    private void purplecopter()
    {


        if (PlayerPrefs.GetInt("copter3") == 1)
        {

            PlayerPrefs.SetInt("oyuncu", 3);


        }
        else if (PlayerPrefs.GetInt("altin") >= 750)
        {

            PlayerPrefs.SetInt("copter3", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 750);

        }


    }

    /// <summary>
    /// Buys copter4, or selects index 4 once it is owned.
    /// </summary>
    private void yellowcopter()
    {


        if (PlayerPrefs.GetInt("copter4") == 1)
        {


            PlayerPrefs.SetInt("oyuncu", 4);


        }
        else if (PlayerPrefs.GetInt("altin") >= 750)
        {

            PlayerPrefs.SetInt("copter4", 1);

            PlayerPrefs.SetInt("altin", PlayerPrefs.GetInt("altin") - 750);


        }


    }

    /// <summary>
    /// Time.timeScale is global and survives scene loads, so it is restored to 1 before scene 0
    /// opens.
    /// </summary>
    private void back()
    {

        Time.timeScale = 1;

        Application.LoadLevel(0);

    }

}
