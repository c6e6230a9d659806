/*
 * The game is tested end to end through example/Program. The constructor redirects console output
 * into a buffer and calls Program.Start, which resets Engine's objects, timers and PlayerPrefs, so
 * each test begins at a fresh main menu. Tests then feed the same text commands the example reads,
 * using helpers that chain the menu, colour-selection and level steps. They assert on object
 * activity, texts, positions, PlayerPrefs, GameManager state and the printed log. Lookups use
 * Engine.FindAny so inactive objects can still be checked, and Waiting reads Engine's private
 * timer list by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Each test starts the game as the example does and drives it with the example's commands.
public class GameTests
{
	/// <summary>
	/// Each test gets its own instance and buffer, and Debug.Log output from scripts and stubs
	/// lands here.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		Console.SetOut (output);
		Program.Start ();
	}

	static void Run (params string[] lines)
	{
		foreach (string line in lines)
			Program.Run (line);
	}

	/// <summary>
	/// FindAny returns the first object with that name, active or not. A missing name throws a
	/// NullReferenceException here.
	/// </summary>
	static bool Active (string name) { return Engine.FindAny (name).activeInHierarchy; }
	static string Text (string name) { return Engine.FindAny (name).GetComponent<Text> ().text; }
	static Vector3 Position (string name) { return Engine.FindAny (name).transform.position; }
	static GameManager State { get { return GameManager.Instance; } }
	// Coroutines, Invokes and timed Destroys that are still waiting.
	static int Waiting { get { return ((System.Collections.IList)typeof (Engine).GetField ("timers", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null)).Count; } }

	static void StartLevel1 ()
	{
		// After SelectLevel and after PlayBtn, two frames let the requested scene load run.
		// closeObjective then ends the storyboard freeze so game time runs.
		Run ("MainMenuUI Play", "MainMenuUI SelectLevel 1", "wait 0.04", "CarColor PlayBtn", "wait 0.04", "LevelManager closeObjective");
	}

	/// <summary>
	/// Each hit finds the first active pickup of that kind, so repeated hits take successive
	/// pickups as each one is hidden. The final two frames let the scripts react.
	/// </summary>
	static void Collect (int coins, int rings, int stars)
	{
		foreach (string kind in new[] { "coin", "ring", "star" })
			for (int i = kind == "coin" ? coins : kind == "ring" ? rings : stars; i > 0; i--)
				Run ("hit Player " + kind + " OnTriggerEnter");
		Run ("wait 0.04");
	}

	// Plays level 1 and each next level up to the given one.
	static void ReachLevel (int level)
	{
		StartLevel1 ();
		Collect (3, 2, 0);
		for (int next = 2; next <= level; next++) {
			Run ("GameLogic OnNextLevel", "wait 0.04", "LevelManager closeObjective");
			// The helper returns once the wanted level is loaded and its storyboard closed, before
			// that level is played.
			if (next == level)
				return;
			// Level 2 has no pickup targets and is completed by a DropStart then a DropEnd
			// contact. From level 3 the counts match Scenes.Levels: n+4 coins, n+3 rings and n+1
			// stars.
			if (next == 2)
				Run ("hit Player DropStart OnCollisionStay", "hit Player DropEnd OnCollisionStay", "wait 0.04");
			else
				Collect (next + 4, next + 3, next + 1);
		}
	}

	static void VisitMenuAgain ()
	{
		// This goes to colour selection and back, which counts as one more main-menu visit.
		Run ("MainMenuUI Play", "MainMenuUI SelectLevel 1", "wait 0.04", "CarColor BackButton", "wait 0.04");
	}

	[Fact]
	public void BootObjectSurvivesLoadsAndOpensMainMenu ()
	{
		// Start's two frames have already loaded the main menu. After StartLevel1 the boot object
		// remains while the menu's objects are gone.
		Assert.Contains ("LoadLevel MainMenu", output.ToString ());
		StartLevel1 ();
		Assert.NotNull (Engine.FindAny ("Boot"));
		Assert.Null (Engine.FindAny ("MainMenuUI"));
	}

	[Fact]
	public void MainMenuButtonsDriveThePanels ()
	{
		Assert.False (Active ("rateUsDial"));
		Run ("MainMenuUI Play");
		Assert.True (Active ("levelSelection") && !Active ("mainMenu"));
		Run ("MainMenuUI CloseLevelSelection", "MainMenuUI Help");
		Assert.True (Active ("mainMenu") && Active ("HelpScreen"));
		Run ("MainMenuUI CloseHelp", "MainMenuUI Exit");
		Assert.True (!Active ("HelpScreen") && Active ("exitDial"));
		Run ("MainMenuUI NoExit");
		Assert.False (Active ("exitDial"));
		Run ("key Escape");
		Assert.True (Active ("exitDial"));
		Run ("MainMenuUI YesExit", "MainMenuUI MoreFun", "MainMenuUI RateUs", "MainMenuUI Open");
		Assert.Equal ("MainMenu 1", Engine.FindAny ("MainMenuUI").GetComponent<Animator> ().state);
		string said = output.ToString ();
		// The stubs print these lines: ConsoliAds prints each call, and Application.Quit and
		// OpenURL print too.
		foreach (string line in new[] { "ShowBanner", "ShowAd 0", "ShowAd 1", "Quit", "OpenURL https://example.com/more-fun", "OpenURL https://example.com/rate-us" })
			Assert.Contains (line, said);
	}

	[Fact]
	public void RateUsPromptsEveryVisitUntilRatedThenEverySeventh ()
	{
		// Start counts as visit 1, so this is visit 2 and the dial shows. After RateUsNow, visits
		// 3 to 7 show no dial and visit 8 shows it again.
		VisitMenuAgain ();
		Assert.True (Active ("rateUsDial"));
		Run ("MainMenuUI RateUsNow");
		Assert.False (Active ("rateUsDial"));
		for (int visit = 3; visit <= 8; visit++) {
			VisitMenuAgain ();
			Assert.Equal (visit == 8, Active ("rateUsDial"));
		}
	}

	[Fact]
	public void RemoveAdsAndRestoreAreRefusedUnpaid ()
	{
		Run ("MainMenuUI RemoveAds", "MainMenuUI Restore");
		Assert.Contains ("BuyInAppProduct 0: not paid", output.ToString ());
		Assert.False (PlayerPrefsX.GetBool ("jetski_unlock_remove_ads"));
		VisitMenuAgain ();
		// Splitting by the text yields one piece more than its occurrences, so this counts two
		// ShowAd 0 lines across the two menu visits.
		Assert.Equal (2, output.ToString ().Split ("ShowAd 0").Length - 1);
	}

	[Fact]
	public void OnlyUnlockedLevelsOpenColourSelection ()
	{
		Run ("MainMenuUI Play", "MainMenuUI SelectLevel 2", "wait 0.04");
		// Level 2 is locked on a first launch, so the scene stays at index 0. Level 1 opens
		// ColorSelection at index 2.
		Assert.Equal (0, Application.loadedLevel);
		Run ("MainMenuUI SelectLevel 1", "wait 0.04");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void ColourSelectionBrowsesAndWarnsWithoutMoney ()
	{
		Run ("MainMenuUI Play", "MainMenuUI SelectLevel 1", "wait 0.04", "CarColor ChangeTexture 2");
		Assert.Equal ("Paint2", Engine.FindAny ("body").renderer.material.texture.name);
		Assert.True (Active ("Price2000") && !Active ("Price3000") && Active ("Spec1"));
		Run ("CarColor CarPaint");
		Assert.True (Active ("NotMoney"));
		// 1.1 s is 55 frames. NotMoney is hidden by then, while the scene stays at colour
		// selection.
		Run ("wait 1.1");
		Assert.False (Active ("NotMoney"));
		Assert.Equal (2, Application.loadedLevel);
		// The key frame requests the load, and the two waited frames carry it out, returning to
		// MainMenu at index 0.
		Run ("key Escape", "wait 0.04");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PaintIsBoughtOnceThenReused ()
	{
		PlayerPrefs.SetInt ("currency", 2500);
		Run ("MainMenuUI Play", "MainMenuUI SelectLevel 1", "wait 0.04", "CarColor ChangeTexture 2", "CarColor CarPaint", "wait 0.04");
		// 2500 minus the 2000 shown by Price2000 for texture 2 leaves 500. The bought paint then
		// appears on the gameplay jet.
		Assert.Equal (500, PlayerPrefs.GetInt ("currency"));
		Assert.Equal ("Paint2", Engine.FindAny ("JetBody").renderer.material.texture.name);
		// On the second trip, with 500 left, two ChangeTexture 2 calls and CarPaint end on
		// NotMoney. Choice 1 shows no price and plays without spending, so currency stays 500 and
		// the scene is 1.
		Run ("GameLogic MainMenu", "wait 0.04", "MainMenuUI Play", "MainMenuUI SelectLevel 1", "wait 0.04", "CarColor ChangeTexture 2", "CarColor ChangeTexture 2", "CarColor CarPaint");
		Assert.True (Active ("NotMoney"));
		Run ("CarColor ChangeTexture 1", "wait 0.04");
		Assert.False (Active ("Price2000"));
		Run ("CarColor CarPaint", "wait 0.04");
		Assert.Equal (500, PlayerPrefs.GetInt ("currency"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void GameplayStartsFrozenOnTheStoryboard ()
	{
		Run ("MainMenuUI Play", "MainMenuUI SelectLevel 1", "wait 0.04", "CarColor PlayBtn", "wait 0.04");
		Assert.True (Active ("Level1") && !Active ("Level2") && Active ("StoryBoard1"));
		// Spawn1 is placed at (10, 0, 0) in Scenes.Levels. Time stays frozen at timeScale 0 until
		// closeObjective.
		Assert.Equal (new Vector3 (10, 0, 0), Position ("Player"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("Paint1", Engine.FindAny ("JetBody").renderer.material.texture.name);
		Assert.True (Engine.FindAny ("MainCamera").GetComponent<Camera> ().enabled && !Engine.FindAny ("FrontCamera").GetComponent<Camera> ().enabled);
		Run ("LevelManager closeObjective");
		Assert.True (Time.timeScale == 1 && !Active ("StoryBoard1"));
		Run ("LevelManager showStory");
		Assert.True (Active ("StoryBoard1"));
	}

	[Fact]
	public void HudShowsSpeedCountdownAndTargets ()
	{
		StartLevel1 ();
		// wait 2.02 is 101 frames of 0.02 s, so the 180 s timer has dropped two whole seconds to
		// 178, shown as 02:58.
		Run ("velocity Player 10 0 0", "wait 2.02");
		Assert.Equal ("Km:30", Text ("SpeedText"));
		Assert.Equal ("02:58", Text ("TimeText"));
		Assert.Equal ("0/3", Text ("CoinsText"));
		// 178 more seconds run the timer to zero and open GameOverDial. One more second after that
		// must add no timers, which the unchanged Waiting count checks.
		Run ("wait 178");
		Assert.True (Active ("GameOverDial"));
		int waiting = Waiting;
		Run ("wait 1");
		Assert.Equal (waiting, Waiting);
	}

	[Fact]
	public void PickupsAreCountedHiddenAndHeard ()
	{
		StartLevel1 ();
		Collect (1, 1, 0);
		Assert.Equal ("1/3", Text ("CoinsText"));
		Assert.Equal ("1/2", Text ("RingsText"));
		// Active checks the first coinPickup made, which is the one the first hit found.
		Assert.False (Active ("coinPickup"));
		Assert.True (Engine.FindAny ("CoinSN").audio.isPlaying && Engine.FindAny ("RingSN").audio.isPlaying);
	}

	[Fact]
	public void LevelOneCompletesOnItsTargetsAndUnlocksLevelTwo ()
	{
		StartLevel1 ();
		// One ring short of the 3, 2, 0 target does not complete the level. The second ring does,
		// and LevelUnlock becomes 2.
		Collect (3, 1, 0);
		Assert.False (Active ("LevelCompleteDial"));
		Collect (0, 1, 0);
		Assert.True (Active ("LevelCompleteDial") && Active ("nxtBtn"));
		Assert.Equal (2, Preferences.Instance.LevelUnlock);
		// After 2.1 s the game is frozen again and ShowAd 2 has been printed.
		Run ("wait 2.1");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("ShowAd 2", output.ToString ());
	}

	[Fact]
	public void LevelTwoNeedsTheDropStartBeforeTheDropEnd ()
	{
		ReachLevel (2);
		// A DropEnd before any DropStart completes nothing.
		Run ("hit Player DropEnd OnCollisionStay", "wait 0.04");
		Assert.False (Active ("LevelCompleteDial"));
		Run ("hit Player DropStart OnCollisionStay", "wait 0.04");
		Assert.True (Active ("level2SaveWomen") && !Active ("level2UnSaveWomen") && Active ("endArrow"));
		Run ("hit Player DropEnd OnCollisionStay", "wait 0.04");
		Assert.True (Active ("LevelCompleteDial"));
		Assert.Contains ("ShowAd 4", output.ToString ());
	}

	[Fact]
	public void LaterLevelsNeedExactCountsAndLevelSixHasNoNext ()
	{
		ReachLevel (6);
		// Level 6 targets are 10 coins, 9 rings and 7 stars, so collecting 10, 9 and 6 leaves one
		// star short.
		Assert.Equal ("0/10", Text ("CoinsText"));
		Collect (10, 9, 6);
		Assert.False (Active ("LevelCompleteDial"));
		Collect (0, 0, 1);
		// Level 6 is the last, so there is no next button and LevelUnlock stays at 6.
		Assert.True (Active ("LevelCompleteDial") && !Active ("nxtBtn"));
		Assert.Equal (6, Preferences.Instance.LevelUnlock);
		Run ("wait 2.1");
		int waiting = Waiting;
		Run ("wait 1");
		Assert.Equal (waiting, Waiting);
	}

	[Fact]
	public void PauseFreezesAndReplayStartsTheLevelClean ()
	{
		StartLevel1 ();
		Collect (1, 0, 0);
		// BreakDown sent while paused leaves braking off.
		Run ("GameLogic OnGamePause", "Player BreakDown");
		Assert.True (Active ("pausedDial") && State.pauseStatus);
		Assert.False (Engine.FindAny ("Player").GetComponent<PlayerControll> ().isBreakEnabled);
		// With timeScale at 0, frames still run but game time stands still, so the pause holds
		// across 55 frames.
		Run ("wait 1.1");
		Assert.Equal (0, Time.timeScale);
		Run ("GameLogic OnGameResume");
		Assert.True (Time.timeScale == 1 && !Active ("pausedDial") && !State.pauseStatus);
		// Replay reloads FinalScene at index 1, and GameManager.OnLevelWasLoaded resets the coins
		// and the timer.
		Run ("GameLogic OnGameReplay", "wait 0.04");
		Assert.Equal (0, State.coins);
		Assert.Equal (GameManager.LevelTime, State.timerTime);
		Assert.Contains ("LogEvent ButtonClick FinalScene pause", output.ToString ());
		Run ("GameLogic MainMenu", "wait 0.04");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void GroundDamageKillsAndTheRewardRevives ()
	{
		StartLevel1 ();
		// Up to 600 Plane contacts are sent, stopping once Player is inactive. The stub's
		// Instantiate leaves a "Dead(Clone)" object.
		Run ("hit Player Plane OnCollisionStay 600");
		Assert.False (Active ("Player"));
		Assert.NotNull (Engine.FindAny ("Dead(Clone)"));
		Run ("wait 2.1");
		Assert.True (Active ("GameOverDial") && State.gameoverStatus);
		// The reward command sets Preferences.Instance.Reward, as a watched video would. The
		// player then comes back at Respawn with the damage slider at 0.
		Run ("GameLogic WatchVideo", "reward", "wait 0.04");
		Assert.Contains ("ShowAd 3", output.ToString ());
		Assert.True (Active ("Player") && !Active ("GameOverDial"));
		Assert.Equal (Position ("Respawn"), Position ("Player"));
		Assert.Equal (0, Engine.FindAny ("DamageSlider").GetComponent<Slider> ().value);
	}

	[Fact]
	public void SharkTriggerEndsTheGameAtOnce ()
	{
		StartLevel1 ();
		Run ("hit Player Shark OnTriggerEnter");
		Assert.True (Active ("GameOverDial"));
		Run ("GameLogic OnGameReplay", "wait 0.04");
		Assert.Contains ("ShowAd 3", output.ToString ());
	}

	[Fact]
	public void ControlsSetFlagsAndReleasesAdvanceTheTutorial ()
	{
		StartLevel1 ();
		PlayerControll controls = Engine.FindAny ("Player").GetComponent<PlayerControll> ();
		Run ("Player AccelDown");
		Assert.True (controls.isAccelEnabled && controls.isDriveEnabled && Active ("BackPanel"));
		Run ("Player AccelUp", "Player BreakUp", "Player ReverseDown");
		Assert.True (controls.isAccelEnabled && !controls.isDriveEnabled && Active ("BackPanel"));
		Run ("Player ReverseUp", "Player BreakDown", "Player left");
		Assert.True (controls.isBreakEnabled && State.left && Active ("BreakPanel"));
		Run ("Player BreakUp", "Player leftup", "Player right", "Player rightup");
		Assert.False (Active ("RightPanel") || State.left || State.right || controls.isBreakEnabled);
	}

	[Fact]
	public void AirborneStuntNeedsAllFourWheelsOff ()
	{
		StartLevel1 ();
		// After the 1.1 s wait, three wheels off play no stunt. The fourth wheel off starts Stunt
		// at speed 0.2 and hides Splash.
		Run ("wait 1.1", "ground \"DiscBrakeFL Collider\" off", "ground \"DiscBrakeFR Collider\" off", "ground \"DiscBrakeRL Collider\" off", "wait 0.02");
		Assert.Null (Engine.FindAny ("WomanStunt").animation.clip);
		Run ("ground \"DiscBrakeRR Collider\" off", "wait 0.02");
		Assert.Equal ("Stunt", Engine.FindAny ("WomanStunt").animation.clip);
		Assert.Equal (0.2f, Engine.FindAny ("WomanStunt").animation["Stunt"].speed);
		Assert.False (Active ("Splash"));
	}

	[Fact]
	public void RaisedUnloadedLiftDropsOnGroundOrBuildings ()
	{
		StartLevel1 ();
		Run ("hit Lifter ground OnCollisionEnter");
		Assert.False (State.liftDrop);
		// Touching ground at height 0 does nothing. Raised to y 3, the lifter sets liftDrop on a
		// buildings contact.
		Run ("move Lifter 0 3 0", "hit Lifter buildings OnCollisionEnter");
		Assert.True (State.liftDrop);
	}

	[Fact]
	public void SharkFollowsByDistanceBandAndBitesInRange ()
	{
		StartLevel1 ();
		// The player is at (10, 0, 0). At distance 30 the shark stays put. At 20 it moves 0.5
		// toward the player in one second (50 frames), facing (0, 0, -1). At 10 it moves 2, to z
		// 8, with Quick Swim. At 2 it bites at speed 0.5.
		Run ("move Shark 10 0 30", "wait 1");
		Assert.Equal (30, Position ("Shark").z);
		Run ("move Shark 10 0 20", "wait 1");
		Assert.Equal (19.5f, Position ("Shark").z, 2);
		Assert.Equal (new Vector3 (0, 0, -1), Engine.FindAny ("Shark").transform.forward);
		Run ("move Shark 10 0 10", "wait 1");
		Assert.Equal (8, Position ("Shark").z, 2);
		Assert.Equal ("Quick Swim", Engine.FindAny ("Shark").animation.clip);
		Run ("move Shark 10 0 2", "wait 0.02");
		Assert.Equal ("Bite", Engine.FindAny ("Shark").animation.clip);
		Assert.Equal (0.5f, Engine.FindAny ("Shark").animation["Bite"].speed);
	}

	[Fact]
	public void EffectsAnimateMoveAndZoom ()
	{
		StartLevel1 ();
		// Dancer's Stunt has already begun during StartLevel1's frames.
		Assert.Equal ("Stunt", Engine.FindAny ("Dancer").animation.clip);
		Run ("wait 0.5");
		// Zoom's scale x reaches 2 at 0.5 s and is back at 1 at 1 s.
		Assert.Equal (2, Engine.FindAny ("Zoom").transform.localScale.x, 2);
		Run ("wait 0.5");
		Assert.Equal (1, Engine.FindAny ("Zoom").transform.localScale.x, 2);
		// This takes 52 single-frame samples of startArrow's x. The swing spans 1.25, and the
		// first and last samples match.
		float[] swing = Enumerable.Range (0, 52).Select (frame => { Run ("wait 0.02"); return Position ("startArrow").x; }).ToArray ();
		Assert.Equal (1.25f, swing.Max () - swing.Min (), 2);
		Assert.Equal (swing[0], swing[51], 2);
	}
}
