// Each test plays a fresh game through the host's commands and checks what the scripts compute.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The engine stubs keep their state in static fields, so the tests run one at a time and each one
/// starts from a new Host.
/// </summary>
public class GameTests {

	/// <summary>
	/// A fresh game after its first-launch round trip, with one saved value set before it.
	/// </summary>
	static Host Launch (string key = null, int value = 0) {
		Host host = new Host ();
		// The Host constructor clears PlayerPrefs, so the value is saved after it. Launch comes
		// last, so the first frame's Start already reads that value.
		if (key != null) PlayerPrefs.SetInt (key, value);
		host.Launch ();
		return host;
	}

	static Host Game (string key = null, int value = 0) {
		Host host = Launch (key, value);
		host.Command ("click playbuton");
		return host;
	}

	static void Play (Host host, params string[] commands) {
		foreach (string command in commands) host.Command (command);
	}

	static oyuncuHareket Player () {
		// GameObject.Find sees only active objects, so this throws if the player has been hidden.
		return GameObject.Find ("Oyuncu").GetComponent<oyuncuHareket> ();
	}

	static string Label (string name) {
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static bool Shown (string name) {
		// Objects that exist but are inactive count as not shown, just like missing ones.
		return GameObject.Find (name) != null;
	}

	static void AssertRunEnded () {
		// The run counts as over when the player and the camera are hidden or gone and time is
		// stopped.
		Assert.False (Shown ("Oyuncu"));
		Assert.False (Shown ("Kamera"));
		Assert.Equal (0f, Time.timeScale);
	}

	// Menu

	[Fact]
	public void FirstLaunchVisitsTheShopOnceAndShowsTheSavedGold () {
		// After launch, the host is back at level 0 with ilkgiris and sensitivity both saved as 1,
		// and the preset gold appears on the altin label.
		Host host = Launch ("altin", 42);
		Assert.Equal (0, host.level);
		Assert.Equal (1, PlayerPrefs.GetInt ("ilkgiris"));
		Assert.Equal (1, PlayerPrefs.GetInt ("sensitivity"));
		Assert.Equal ("42", Label ("altin"));
	}

	[Theory]
	[InlineData ("playbuton", 1)]
	[InlineData ("settingsbuton", 2)]
	[InlineData ("howtoplaybuton", 3)]
	public void MenuButtonsLoadTheirLevels (string button, int level) {
		Host host = Launch ();
		host.Command ("click " + button);
		Assert.Equal (level, host.level);
	}

	[Fact]
	public void EscapeQuitsFromTheMenu () {
		// Escape on the menu requests Quit. Main would then stop reading commands and print quit.
		Play (Launch (), "key escape");
		Assert.True (Application.quitRequested);
	}

	// Reward video

	[Fact]
	public void AVideoPaysExactly100AfterMoreMenuVisits () {
		// While online, the reward button is shown at launch. The stub ad plays on click and pays
		// through OnAdRewarded, and the test checks that the video pays exactly 100 once settings
		// has been visited and left.
		Host host = Launch ();
		Assert.True (Shown ("rewardbuttonobject"));
		Play (host, "click settingsbuton", "click backbutton", "click rewardbuton");
		Assert.Equal (100, PlayerPrefs.GetInt ("altin"));
	}

	[Fact]
	public void OfflineFromTheLaunchNoVideoLoads () {
		Host host = new Host ();
		// The network is switched off after the constructor, which turns it on, and before Launch.
		// That way StandInAd.Load finds it unreachable when the ads first load.
		Application.internetReachability = NetworkReachability.NotReachable;
		host.Launch ();
		host.Command ("click rewardbuton");
		Assert.False (Shown ("rewardbuttonobject"));
		Assert.Equal (0, PlayerPrefs.GetInt ("altin"));
	}

	// Shop

	[Fact]
	public void ExactlyEnoughGoldBuysABallAndASecondClickSelectsIt () {
		Host host = Launch ();
		// The video's 100 gold exactly covers this ball. The first click buys it and spends the
		// gold to 0, and the second click selects it as top 1 and moves the tik1 marker.
		Play (host, "click rewardbuton", "click settingsbuton", "click footballbutton");
		Assert.Equal (1, PlayerPrefs.GetInt ("ball1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("altin"));
		Assert.True (Shown ("unlocks6"));
		host.Command ("click footballbutton");
		Assert.Equal (1, PlayerPrefs.GetInt ("top"));
		Assert.Equal (new Vector3 (-2.5f, 2.75f, 0), GameObject.Find ("tik1").transform.position);
	}

	[Fact]
	public void OneGoldShortBuysNothing () {
		// With 99 gold, one short of the 100 price, the purchase is refused and the gold stays at
		// 99.
		Play (Launch ("altin", 99), "click settingsbuton", "click footballbutton");
		Assert.Equal (0, PlayerPrefs.GetInt ("ball1"));
		Assert.Equal (99, PlayerPrefs.GetInt ("altin"));
		Assert.False (Shown ("unlocks6"));
	}

	[Fact]
	public void AHelicopterCosts750AndThenSelects () {
		// 750 gold exactly buys the helicopter. A second click selects it as oyuncu 1 and moves
		// tik2.
		Host host = Launch ("altin", 750);
		Play (host, "click settingsbuton", "click bluecopterbutton");
		Assert.Equal (1, PlayerPrefs.GetInt ("copter1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("altin"));
		host.Command ("click bluecopterbutton");
		Assert.Equal (1, PlayerPrefs.GetInt ("oyuncu"));
		Assert.Equal (new Vector3 (-5.4f, -3, 0), GameObject.Find ("tik2").transform.position);
	}

	// Settings

	[Fact]
	public void EachGiftCodePaysOnce () {
		Host host = Launch ();
		// Typing runs one frame, during which the settings script reads the field. The first code
		// pays 500, and repeating it, even after reloading level 2, pays nothing more.
		Play (host, "click settingsbuton", "type giftcode Ayla");
		Assert.Equal (500, PlayerPrefs.GetInt ("altin"));
		Play (host, "click backbutton", "click settingsbuton", "type giftcode Ayla");
		Assert.Equal (500, PlayerPrefs.GetInt ("altin"));
		// The second code pays 15000, taking the total from 500 to 15500, and also pays only once.
		host.Command ("type giftcode 18112015");
		Assert.Equal (15500, PlayerPrefs.GetInt ("altin"));
		Play (host, "click backbutton", "click settingsbuton", "type giftcode 18112015");
		Assert.Equal (15500, PlayerPrefs.GetInt ("altin"));
	}

	[Fact]
	public void TheSliderSavesAWholeSensitivity () {
		// The slider takes 3.7, and the test checks that the saved whole number is 3.
		Play (Launch (), "click settingsbuton", "slide sensitivity 3.7");
		Assert.Equal (3, PlayerPrefs.GetInt ("sensitivity"));
	}

	[Fact]
	public void BackAndEscapeReturnToTheMenu () {
		Host host = Launch ();
		Play (host, "click settingsbuton", "click backbutton");
		Assert.Equal (0, host.level);
		// Escape from settings has the same effect as the back button. The time scale stays at 1.
		Play (host, "click settingsbuton", "key escape");
		Assert.Equal (0, host.level);
		Assert.Equal (1f, Time.timeScale);
	}

	// Controls

	[Theory]
	[InlineData (2, "VariantThreeSmall")]
	[InlineData (9, "VariantOneSmall")]
	public void TheSavedHelicopterIsShown (int saved, string variant) {
		// The test checks that the saved value 2 shows VariantThreeSmall and that 9 shows
		// VariantOneSmall.
		Game ("oyuncu", saved);
		Assert.True (Shown (variant));
	}

	[Fact]
	public void JumpsPushUpOnlyBelowTheirLimits () {
		Host host = Game ();
		Rigidbody body = GameObject.Find ("Oyuncu").GetComponent<Rigidbody> ();
		// The stubs have no gravity, so each jump's push adds to the velocity and stays. At y 6.4
		// the button gives 7. At 6.6 the button and at 6.2 the up key give nothing, and at 5.9 the
		// key adds another 7 for 14.
		Play (host, "move 0 6.4", "click butonzipla");
		Assert.Equal (7f, body.velocity.y, 3);
		Play (host, "move 0 6.6", "click butonzipla", "move 0 6.2", "key up");
		Assert.Equal (7f, body.velocity.y, 3);
		Play (host, "move 0 5.9", "key up");
		Assert.Equal (14f, body.velocity.y, 3);
	}

	[Fact]
	public void ShrinkingAndGrowingBackWaitsUntilThePlayerLeavesBuyumeizni () {
		Host host = Game ();
		Transform player = GameObject.Find ("Oyuncu").transform;
		// The first click shrinks the player from 0.6 to 0.3. While it touches buyumeizni, the
		// next click does not grow it back.
		Play (host, "click butonkucul", "touch buyumeizni", "click butonkucul");
		Assert.Equal (0.3f, player.localScale.x);
		// After leaving, the click restores 0.6 and lifts the player to y 2.
		Play (host, "leave buyumeizni", "click butonkucul");
		Assert.Equal (0.6f, player.localScale.x);
		Assert.Equal (2f, player.position.y);
	}

	[Fact]
	public void ThePlayerWrapsSidewaysAndIsHeldUnder10 () {
		Host host = Game ();
		Transform player = GameObject.Find ("Oyuncu").transform;
		// Moving past the side wraps the player: x 12.5 comes back at -11.5, and -12.5 at 11.5.
		host.Command ("move 12.5 1");
		Assert.Equal (-11.5f, player.position.x);
		host.Command ("move -12.5 1");
		Assert.Equal (11.5f, player.position.x);
		// At y 10.5 the player is held at 9.75, and its vertical velocity is checked to be -4.
		host.Command ("move 0 10.5");
		Assert.Equal (9.75f, player.position.y);
		Assert.Equal (-4f, GameObject.Find ("Oyuncu").GetComponent<Rigidbody> ().velocity.y, 3);
	}

	[Fact]
	public void TiltIsDividedByTheSavedSensitivity () {
		Host host = Game ("sensitivity", 4);
		// One frame of tilt 2 with a saved sensitivity of 4 moves the player from x 0 to 2 / 4 =
		// 0.5.
		host.Command ("tilt 2");
		Assert.Equal (0.5f, GameObject.Find ("Oyuncu").transform.position.x);
	}

	// Shield

	[Fact]
	public void TheShieldSpendsOneChargeAndNeedsOne () {
		Host host = Game ();
		// With no charge, the shield does not turn on.
		host.Command ("click butonkalkan");
		Assert.False (Player ().katilastiMi);
		// With two charges, one is spent, the shield turns on and the Halo is enabled.
		Player ().katilas = 2;
		host.Command ("click butonkalkan");
		Assert.Equal (1, Player ().katilas);
		Assert.True (Player ().katilastiMi);
		Assert.True (GameObject.Find ("Oyuncu").GetComponent<Halo> ().enabled);
		// Each key lasts one frame, so these are two separate presses. Afterwards no charge is
		// left.
		Play (host, "key space", "key space");
		Assert.Equal (0, Player ().katilas);
	}

	[Fact]
	public void ABallOnlyDropsTheShieldAndOtherwiseEndsTheRun () {
		Host host = Game ();
		Player ().katilas = 1;
		// The wait lets the first ball drop. Because Top is not a trigger, touching it is a
		// collision, and with the shield up it only takes the shield away.
		Play (host, "click butonkalkan", "wait 4", "touch Top(Clone)");
		Assert.False (Player ().katilastiMi);
		// Without a shield, the same touch ends the run.
		host.Command ("touch Top(Clone)");
		AssertRunEnded ();
	}

	// Pause, resume, home and sound

	[Fact]
	public void PauseResumeAndHome () {
		Host host = Game ();
		// Pausing stops time and shows resume and home. Resume restores the time scale to 1, and
		// home after a pause loads level 0.
		host.Command ("click butonpause");
		Assert.Equal (0f, Time.timeScale);
		Assert.True (Shown ("resumeobject") && Shown ("homeobject"));
		host.Command ("click butonresume");
		Assert.Equal (1f, Time.timeScale);
		Play (host, "click butonpause", "click butonhome");
		Assert.Equal (0, host.level);
	}

	[Fact]
	public void TheSoundButtonsMuteAndUnmute () {
		Host host = Game ();
		AudioSource sound = GameObject.Find ("Oyuncu").GetComponent<AudioSource> ();
		// Muting saves volume 1, silences the player's AudioSource and swaps in the other sound
		// button. Unmuting reverses all three.
		host.Command ("click audiobutton1");
		Assert.Equal (1, PlayerPrefs.GetInt ("volume"));
		Assert.Equal (0f, sound.volume);
		Assert.True (Shown ("audio2object"));
		host.Command ("click audiobutton2");
		Assert.Equal (0, PlayerPrefs.GetInt ("volume"));
		Assert.Equal (1f, sound.volume);
		Assert.True (Shown ("audio1object"));
	}

	// Tutorial

	[Fact]
	public void TheTutorialStepsForward () {
		Host host = Game ();
		// Each step of ilkgirisplay needs its own action. The shrink clicks advance it only once
		// the player has a charge, and the shield click after that takes it to 4.
		host.Command ("move 1.5 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("ilkgirisplay"));
		host.Command ("move 1.5 1.5");
		Assert.Equal (2, PlayerPrefs.GetInt ("ilkgirisplay"));
		Play (host, "click butonkucul", "click butonkucul");
		Assert.Equal (2, PlayerPrefs.GetInt ("ilkgirisplay"));
		Player ().katilas = 1;
		host.Command ("click butonkucul");
		Assert.Equal (3, PlayerPrefs.GetInt ("ilkgirisplay"));
		host.Command ("click butonkalkan");
		Assert.Equal (4, PlayerPrefs.GetInt ("ilkgirisplay"));
	}

	// Balls

	[Fact]
	public void ABallDropsFromHighUpEvery4Seconds () {
		Host host = Game ();
		// The ball template is active at x 100 and tagged top, so before 4 seconds it is the only
		// one.
		host.Command ("wait 3.9");
		Assert.Single (GameObject.FindGameObjectsWithTag ("top"));
		host.Command ("wait 0.2");
		// The first clone appears at y 15, with x drawn between -13 and 12.
		Vector3 at = GameObject.Find ("Top(Clone)").transform.position;
		Assert.Equal (15f, at.y);
		Assert.InRange (at.x, -13f, 12f);
		host.Command ("wait 4");
		// Four seconds later there are three balls: the template and two clones.
		Assert.Equal (3, GameObject.FindGameObjectsWithTag ("top").Length);
	}

	[Fact]
	public void TheSavedStyleDressesTheBall () {
		// Each Game call starts a new Host. Saved style 4 gives material4 and shows electricity,
		// while style 9 gives a grey ball.
		Play (Game ("top", 4), "wait 4.1");
		Assert.Equal ("material4", GameObject.Find ("Top(Clone)").GetComponent<Renderer> ().material.name);
		Assert.True (Shown ("electricity"));
		Play (Game ("top", 9), "wait 4.1");
		Assert.Equal (Color.grey, GameObject.Find ("Top(Clone)").GetComponent<Renderer> ().material.color);
	}

	// Gold

	[Fact]
	public void GoldAppearsEvery3SecondsOutsideTheCornersAfterTheFirstIsCollected () {
		Host host = Game ();
		// Once the template gold is collected, no new gold appears within 2.9 seconds.
		Play (host, "touch Altın", "wait 2.9");
		Assert.False (Shown ("Altın(Clone)"));
		host.Command ("wait 60");
		GameObject[] gold = GameObject.FindGameObjectsWithTag ("altin");
		// Over 60 seconds more than 15 pieces appear, and none of them lies in the lower left or
		// lower right corner areas.
		Assert.True (gold.Length > 15);
		foreach (GameObject g in gold) {
			Vector3 at = g.transform.position;
			Assert.False ((at.x > 7 && at.y < 3.5) || (at.x < -6 && at.y < 3.7));
		}
	}

	[Fact]
	public void CollectingGoldScoresAndAMultipleOf5GivesACharge () {
		Host host = Game ();
		// The first gold appears after 3 seconds. Collecting it removes it, raises skor and saved
		// altin to 1, and gives one charge.
		Play (host, "wait 3.1", "touch Altın(Clone)");
		Assert.False (Shown ("Altın(Clone)"));
		Assert.Equal (1f, Player ().skor);
		Assert.Equal (1, PlayerPrefs.GetInt ("altin"));
		Assert.Equal (1, Player ().katilas);
		// The second piece adds one to skor but no further charge.
		Play (host, "wait 3", "touch Altın(Clone)");
		Assert.Equal (2f, Player ().skor);
		Assert.Equal (1, Player ().katilas);
	}

	[Fact]
	public void TheBonusAtScore4 () {
		Host host = Game ();
		// From skor 4, one piece lifts skor to 6 and saved altin to 2. It also shows " + 1" on
		// odultext and the bonus object, which is hidden again within a second.
		Player ().skor = 4;
		Play (host, "wait 3.1", "touch Altın(Clone)");
		Assert.Equal (6f, Player ().skor);
		Assert.Equal (2, PlayerPrefs.GetInt ("altin"));
		Assert.Equal (" + 1", Label ("odultext"));
		Assert.True (Shown ("odulaltinobje"));
		host.Command ("wait 1");
		Assert.False (Shown ("odulaltinobje"));
	}

	// Freeze and clear

	[Fact]
	public void FreezeHoldsTheBallsFor5SecondsAndComesBackEvery35 () {
		Host host = Game ();
		// After the template is collected, the next freeze pickup is not there at 34.9 seconds but
		// is by 35.1.
		Play (host, "touch TopDurdur", "wait 34.9");
		Assert.False (Shown ("TopDurdur(Clone)"));
		Play (host, "wait 0.2", "touch TopDurdur(Clone)");
		// A freeze shows its effect and makes every active ball kinematic. After 5 seconds both
		// are undone.
		Assert.True (Shown ("freeze"));
		foreach (GameObject ball in GameObject.FindGameObjectsWithTag ("top")) Assert.True (ball.GetComponent<Rigidbody> ().isKinematic);
		host.Command ("wait 5");
		Assert.False (Shown ("freeze"));
		foreach (GameObject ball in GameObject.FindGameObjectsWithTag ("top")) Assert.False (ball.GetComponent<Rigidbody> ().isKinematic);
		host.Command ("wait 30");
		// Instantiate appends "(Clone)" to the copied object's name. A copy of a clone is
		// therefore named "TopDurdur(Clone)(Clone)".
		Assert.True (Shown ("TopDurdur(Clone)(Clone)"));
	}

	[Fact]
	public void ClearHidesTheBallsFor1SecondAndComesBackEvery50 () {
		Host host = Game ();
		// The clear pickup returns between 49.9 and 50.1 seconds after the template is collected.
		Play (host, "touch TopYoket", "wait 49.9");
		Assert.False (Shown ("TopYoket(Clone)"));
		Play (host, "wait 0.2", "touch TopYoket(Clone)");
		Assert.True (Shown ("shock"));
		// Only the template ball survives a clear. The shock effect lasts one second, and a new
		// ball drops four seconds later.
		Assert.Equal ("Top", Assert.Single (GameObject.FindGameObjectsWithTag ("top")).name);
		host.Command ("wait 1");
		Assert.False (Shown ("shock"));
		host.Command ("wait 4");
		Assert.True (Shown ("Top(Clone)"));
		host.Command ("wait 45");
		Assert.True (Shown ("TopYoket(Clone)(Clone)"));
	}

	// Falling and game over

	[Fact]
	public void FallingBelowMinus1EndsTheRun () {
		// Moving the player below y -1 ends the run in that frame.
		Play (Game (), "move 0 -1.5");
		AssertRunEnded ();
	}

	[Fact]
	public void GameOverShowsTheScoresAndKeepsTheHigherOne () {
		Host host = Game ("highscore", 5);
		// A score of 3 leaves the saved high score of 5 on the label. Falling with 7 shows 7 as
		// the score and saves 7 as the new high score.
		Player ().skor = 3;
		host.Command ("wait 0.02");
		Assert.Equal ("HIGHSCORE : 5", Label ("highscore"));
		Player ().skor = 7;
		host.Command ("move 0 -2");
		Assert.Equal ("SCORE : 7", Label ("Skor"));
		Assert.Equal ("HIGHSCORE : 7", Label ("highscore"));
		Assert.Equal (7, PlayerPrefs.GetInt ("highscore"));
	}

	[Fact]
	public void PlayAgainBackAndEscapeLeaveTheGameOverScreen () {
		Host host = Game ();
		// Play again reloads level 1, and back loads level 0. Both restore the time scale to 1,
		// and escape on the game-over screen also returns to level 0.
		Play (host, "move 0 -2", "click playagainbutton");
		Assert.Equal (1, host.level);
		Assert.Equal (1f, Time.timeScale);
		Play (host, "move 0 -2", "click backbutton");
		Assert.Equal (0, host.level);
		Assert.Equal (1f, Time.timeScale);
		Play (host, "click playbuton", "move 0 -2", "key escape");
		Assert.Equal (0, host.level);
	}

	// One more chance

	[Fact]
	public void OneMoreChanceRevivesThePlayerAndShowsTheAd () {
		Host host = Game ();
		// The wait lets a ball drop. Shrinking and then touching the ball ends the run while the
		// player is small.
		Play (host, "wait 4.1", "click butonkucul", "touch Top(Clone)");
		StringWriter output = new StringWriter ();
		// Console output is captured so the stub interstitial's "ad shown" line can be checked.
		System.Console.SetOut (output);
		host.Command ("click onemorechancebutton");
		Assert.Contains ("ad shown: YOUR_INTERSTITIAL_AD_UNIT_ID", output.ToString ());
		Transform player = GameObject.Find ("Oyuncu").transform;
		// The revive restores the player to its starting position and scale, shows the camera,
		// restarts time and hides the chance button. Only the template ball remains.
		Assert.Equal (new Vector3 (0, 1, 0), player.position);
		Assert.Equal (0.6f, player.localScale.x);
		Assert.True (Shown ("Kamera"));
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Shown ("onemorechance"));
		Assert.Single (GameObject.FindGameObjectsWithTag ("top"));
		host.Command ("wait 1");
		Assert.False (Player ().toplariyoket);
	}

	[Fact]
	public void OfflineTheChanceAsksToConnectAndIgnoresClicks () {
		// The network is turned off after the run has ended, before the click. The label then asks
		// for a connection, and the player stays hidden.
		Play (Game (), "move 0 -2", "net off", "click onemorechancebutton");
		Assert.Contains ("Please Connect to the Internet", Label ("onemorechancetext"));
		Assert.False (Shown ("Oyuncu"));
	}
}
