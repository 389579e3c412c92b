/*
 * Plays the example level through Program.Start and Program.Command, then checks scene objects,
 * Info statics, PlayerPrefs and the console text. Each test points the console at a new
 * StringWriter and loads scene 1 again, which removes the earlier scene's roots unless they are
 * kept. Info, PlayerPrefs and Time.timeScale are static and are not reset here, so a test sets
 * beforehand the values it depends on. Objects are looked up by name through Program.Find, which
 * picks a shown object before a hidden one of the same name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, on the example's level scene, played with the start's commands.
public class LevelTests
{
	/// <summary>
	/// Output of the current test only. Each Start replaces it, so Play returns everything written
	/// since that Start.
	/// </summary>
	static StringWriter console;

	// Loads the level on that day, as the start does, and plays the commands; returns what the console showed.
	static string Start (int day, params string[] commands)
	{
		// The console is redirected before Program.Start, so the "scene 1 loaded" line is captured
		// too.
		Console.SetOut (console = new StringWriter ());
		// Set before the load, since the level reads the day when its scripts start.
		Info.DayNo = day;
		Program.Start ();
		// Program.Start also runs 0.2 s, that is 10 frames of 0.02 s, so each script's Start has
		// run before the commands.
		return Play (commands);
	}

	static string Play (params string[] commands)
	{
		foreach (string command in commands)
			Program.Command (command);
		return console.ToString ();
	}

	/// <summary>
	/// Throws ArgumentException when no object has the name.
	/// </summary>
	static GameObject Find (string name) => Program.Find (name);
	static T Get<T> (string name) => Find (name).GetComponent<T> ();
	static bool Shown (string name) => Find (name).activeInHierarchy;
	static string Text (string name) => Get<Text> (name).text;

	[Fact]
	public void LevelStartResetsAndSlidesInTheDayTask ()
	{
		// Set to a nonzero value first, so the assertion shows the level start cleared it.
		Info.extra_target = 2;
		Start (6);
		Assert.Equal (0, Info.extra_target);
		Assert.True (Shown ("DayTaskAnim"));
		Assert.Equal ("Day 6", Text ("day"));
		Assert.Equal ("Turn On Tap Water to Distrack Granny", Text ("task"));
	}

	[Fact]
	public void ArrivingFromTheMenuShowsTheTips ()
	{
		Info.iscomefrommenu = true;
		Start (1);
		Assert.True (Shown ("TipsPanel"));
		Assert.False (Shown ("DayTaskAnim"));
	}

	[Fact]
	public void SkipHelpPlaysMusicAndAsksForAnAdOrChasesOnDayTen ()
	{
		Assert.Contains ("an ad would show here", Start (1, "press GameManager skiphelp"));
		Assert.True (Get<AudioSource> ("levelMusic").isPlaying);
		// On day 1 Granny has no destination, so the agent reports 0. On day 10 she chases, and
		// the straight distance from (10,0,0) to the player at the origin is 10.
		Assert.Equal (0, Get<NavMeshAgent> ("Granny").remainingDistance);
		Assert.DoesNotContain ("an ad", Start (10, "press GameManager skiphelp"));
		Assert.Equal (10, Get<NavMeshAgent> ("Granny").remainingDistance);
	}

	[Fact]
	public void PickShowsTheItemInHandAndABatteryIsCounted ()
	{
		// "key P" holds P for one frame only: Command runs that frame right after, and Frame
		// clears held keys after the Update calls.
		Start (1, "touch Player Hammer", "key P");
		Assert.True (Shown ("hand_Hammer"));
		Assert.True (Shown ("btn_drop"));
		Assert.False (Shown ("Hammer"));
		Play ("touch Player battery", "press GameManager pickOject");
		Assert.Equal ("1/3 = batteries", Text ("txt_extra_target"));
		Assert.False (Info.is_pickGameobject);
	}

	[Fact]
	public void DropSpawnsThePropWithAPushAndEmptiesTheHand ()
	{
		Start (1, "touch Player Hammer", "key P", "key D");
		Assert.False (Shown ("hand_Hammer"));
		// Compared to 3 decimals. The clone's y of 1 comes from Prob_Position at (0,1,1).
		Assert.Equal (2, Get<Rigidbody> ("prop_Hammer(Clone)").force.z, 3);
		Assert.Equal (1, Find ("prop_Hammer(Clone)").transform.position.y);
		Assert.Equal ("", Info.pick_object_name);
	}

	[Fact]
	public void EachItemDropsFromTheHandItWasPickedInto ()
	{
		Start (1);
		// Sparkplug and weapon are left out, since they reach the hand through other buttons.
		foreach (string item in new [] { "key", "Hammer", "code", "remote", "piler", "book", "carbattery", "brunnsvev" }) {
			Play ("touch Player " + item, "key P");
			Assert.True (Shown ("hand_" + item));
			Play ("key D");
			Assert.False (Shown ("hand_" + item));
			// Object's bool conversion makes this false for a missing or destroyed clone.
			Assert.True (Find ("prop_" + item + "(Clone)"));
		}
	}

	[Fact]
	public void DoorOpensUnlockedAndClosesItselfAfterTenSeconds ()
	{
		Start (1, "touch Player door");
		// Set after the touch, so the assertion shows that opening clears it.
		Get<DoorScript> ("door").isKeyReQuired = true;
		// After 9.9 s the door is still open. The next 0.2 s passes the 10 s mark and plays the
		// close, and isdooropen turns false only within the following second.
		Play ("press GameManager opendoor", "wait 9.9");
		Assert.True (Get<DoorScript> ("door").isdooropen);
		Assert.False (Get<DoorScript> ("door").isKeyReQuired);
		Play ("wait 0.2");
		Assert.Equal (new [] { "animation door_open", "animation door_close" }, Get<Animation> ("door").Played);
		Assert.Equal (new [] { "sound door open", "sound door close" }, Get<AudioSource> ("door").Played);
		Assert.True (Get<DoorScript> ("door").isdooropen);
		Play ("wait 1");
		Assert.False (Get<DoorScript> ("door").isdooropen);
	}

	[Fact]
	public void DoorClosedSoonerClosesOnceAndGrannyLeavesItLocked ()
	{
		Start (1);
		Get<DoorScript> ("door").isKeyReQuired = true;
		Play ("press door Dooropen_granny", "press door Doorclose", "wait 11");
		Assert.Equal (new [] { "animation door_open", "animation door_close" }, Get<Animation> ("door").Played);
		Assert.True (Get<DoorScript> ("door").isKeyReQuired);
	}

	[Fact]
	public void DrawerTogglesAndClosesItself ()
	{
		// The second press closes what the first opened. Later a single open closes itself after
		// 10.1 s, giving four animations. Split keeps only the animation name from each "animation
		// draz_open" record.
		Start (1, "touch Player draz", "press GameManager openDraz", "press GameManager openDraz", "wait 1.1");
		Assert.False (Get<Draz> ("draz").isOpen);
		Play ("press GameManager openDraz", "wait 10.1");
		Assert.Equal (new [] { "draz_open", "draz_close", "draz_open", "draz_close" }, Get<Animation> ("draz").Played.Select (p => p.Split (' ') [1]));
	}

	[Fact]
	public void ClosetTogglesWithItsPitchesAndClosesItself ()
	{
		Start (1, "touch Player closet", "press GameManager openClosetDoor");
		Assert.Equal (1, Get<AudioSource> ("closet").pitch);
		Play ("press GameManager openClosetDoor");
		Assert.Equal (1.43f, Get<AudioSource> ("closet").pitch);
		Play ("wait 1.1", "press GameManager openClosetDoor", "wait 10.1");
		Assert.Equal (4, Get<Animation> ("closet").Played.Count);
	}

	[Fact]
	public void ElectricDoorEndsTheGameOnce ()
	{
		Start (1);
		Assert.True (Get<AudioSource> ("electricdoor").isPlaying);
		// The second touch must not repeat the game over; 1128 checks the Gameover sound played
		// once.
		Play ("touch Player Hammer", "key P", "touch Player electricdoor", "touch Player electricdoor");
		Assert.True (Shown ("BloodAnim") && Shown ("BackPanelAnim"));
		Assert.False (Shown ("panelMain") || Shown ("hand_Hammer"));
		Assert.False (Get<CharacterController> ("Player").enabled || Get<FPSController> ("Player").enabled);
		Assert.Equal (new [] { "animation camera fall" }, Get<Animation> ("MainCamera").Played);
		Play ("wait 4.1");
		Assert.True (Shown ("panelGameover"));
		Assert.Single (Get<AudioSource> ("Gameover").Played);
		Assert.Equal (1, Time.timeScale);
		Play ("wait 0.5", "press GameManager openElectricdoor");
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("electricdoor: destroyed", console.ToString ());
	}

	[Fact]
	public void HidingSwapsToTheTableCameraAndKeepsGrannysDistance ()
	{
		// Chasing first gives Granny a path, so hiding stores 10 as her distance. Unhiding sets it
		// back to 0.
		Start (1, "press Granny grannychasing", "touch Player table", "press GameManager fhideunderTable");
		Assert.True (Shown ("TableCamera"));
		Assert.False (Shown ("Player"));
		Assert.Equal (10, Info.remainingDistance);
		Play ("press GameManager funhideunderTable");
		Assert.False (Shown ("TableCamera"));
		Assert.True (Shown ("Player"));
		Assert.Equal (0, Info.remainingDistance);
	}

	[Fact]
	public void HammerKnocksThePlankOff ()
	{
		Start (1, "touch Player Hammer", "key P", "touch Player plank", "press GameManager hithammper");
		Assert.False (Shown ("hand_Hammer"));
		Assert.Contains ("plank: destroyed", console.ToString ());
	}

	[Fact]
	public void CuttingTheWireRemovesTheElectricDoor ()
	{
		Start (1, "touch Player piler", "key P", "touch Player powerbox", "press GameManager cutwire");
		Assert.False (Shown ("hand_piler"));
		Assert.Contains ("electricdoor: destroyed", console.ToString ());
	}

	[Fact]
	public void HammerBreaksTheWoodenBox ()
	{
		Start (1, "touch Player Hammer", "key P", "touch Player woodbox");
		// The test shows the wooden-box button itself before pressing.
		Find ("btn_woodbox").SetActive (true);
		Play ("press GameManager hitwoodbox");
		Assert.False (Shown ("hand_Hammer") || Shown ("btn_woodbox"));
		Assert.True (Shown ("brokenbox(Clone)"));
		Assert.Contains ("woodbox: destroyed", console.ToString ());
	}

	[Fact]
	public void TrapIsRemovedByHoldingUntilTheBarFills ()
	{
		// Holding 3 s and releasing for 1 s leaves the bar near 0.3. With precision 1, xUnit
		// compares both values rounded to one decimal.
		Start (1, "touch Player trap", "press GameManager press_removeTrap", "wait 3", "press GameManager unress_removetrap", "wait 1");
		Assert.True (Shown ("btn_removeTrap"));
		Assert.Equal (0.3, Get<Image> ("fill").fillAmount, 1);
		Play ("press GameManager press_removeTrap", "wait 1");
		Assert.Equal (0.1, Get<Image> ("fill").fillAmount, 1);
		Play ("wait 9.2");
		Assert.False (Shown ("btn_removeTrap"));
		// Once removed, the trap plays "down" once, and touching it again brings the button back
		// no more.
		Play ("press GameManager unress_removetrap", "press GameManager stopTrapAnimate", "leave Player trap", "touch Player trap");
		Assert.Equal (new [] { "animation down" }, Get<Animation> ("trap").Played);
		Assert.False (Shown ("btn_removeTrap"));
	}

	[Fact]
	public void ComputerBelowThreeBatteriesScaresAndSendsGrannyBack ()
	{
		Start (1, "touch Player battery", "key P", "touch Player battery", "key P");
		// Granny is moved off her start, so the scare can be seen sending her back to (10,0,0), 10
		// from the player.
		Find ("Granny").transform.position = new Vector3 (3, 3, 3);
		Play ("touch Player computer", "press GameManager computeron");
		Assert.True (Shown ("scareface") && Shown ("horrerFaceAnim"));
		Assert.True (Get<AudioSource> ("scareSound").isPlaying);
		Assert.Equal (10, Get<NavMeshAgent> ("Granny").remainingDistance);
		Assert.Equal ("Untagged", Find ("computer").tag);
		Play ("wait 2.1");
		Assert.False (Shown ("scareface") || Shown ("horrerFaceAnim"));
		// A computer with no scare face of its own still scares, sends Granny back and is used up.
		new GameObject ("barecomputer") { tag = "computer" }.AddComponent<BoxCollider> ();
		Find ("Granny").transform.position = new Vector3 (3, 3, 3);
		Play ("touch Player barecomputer", "press GameManager computeron");
		Assert.Equal (10, Find ("Granny").transform.position.x);
		Assert.Equal ("Untagged", Find ("barecomputer").tag);
		Play ("wait 2.1");
		Assert.False (Shown ("horrerFaceAnim"));
	}

	[Fact]
	public void ComputerWithThreeBatteriesCompletesTheDay ()
	{
		PlayerPrefs.SetInt ("DayNo", 5);
		Start (1, "touch Player battery", "key P", "touch Player battery", "key P", "touch Player battery", "key P", "touch Player computer", "press GameManager computeron");
		Assert.True (Shown ("screen") && Shown ("panelLevelComplete"));
		Assert.False (Shown ("scareface"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, Info.DayNo);
		Assert.Equal (6, PlayerPrefs.GetInt ("DayNo"));
	}

	[Fact]
	public void CirclePuzzleTurnsWhileHeldUnlessSolved ()
	{
		Start (1, "touch Player puzzle", "press GameManager moverightpuzzle true", "wait 1");
		// The angle reached after 1 s of holding, compared to one decimal. Turning left for 1 s
		// brings it back to 0.
		Assert.Equal (20.8, Find ("puzzle").transform.eulerAngles.x, 1);
		Play ("press GameManager moverightpuzzle false");
		Assert.True (Get<AudioSource> ("rotate_circle_puzzle").mute);
		Play ("press GameManager moveleftpuzzle true", "wait 1", "press GameManager moveleftpuzzle false");
		Assert.Equal (0, Find ("puzzle").transform.eulerAngles.x, 1);
		Info.isPuzzleCircleSolve = true;
		Play ("press GameManager moverightpuzzle true", "wait 1");
		Assert.Equal (0, Find ("puzzle").transform.eulerAngles.x, 1);
	}

	[Fact]
	public void StunStopsGrannyForThirtySecondsAndSearchingGivesThePlug ()
	{
		Start (1, "touch Player needle", "press GameManager PickWeapon");
		Assert.True (Shown ("hand_weapon"));
		Play ("press GameManager StuntGrannyOneMinute", "wait 1.1");
		Assert.False (Shown ("hand_weapon") || Get<Granny> ("Granny").enabled || Get<NavMeshAgent> ("Granny").enabled);
		Assert.Equal (-0.13f, Find ("Granny").transform.position.y);
		// 1.1 s into the stun the text shows 28. It counts down to 0 after 28 more seconds and is
		// emptied a second later.
		Assert.Equal ("Stunt for 28 Sec", Text ("TimeTextForStuntGranny"));
		Play ("wait 28");
		Assert.Equal ("Stunt for 0 Sec", Text ("TimeTextForStuntGranny"));
		Play ("wait 1");
		Assert.Equal ("", Text ("TimeTextForStuntGranny"));
		Assert.True (Get<Granny> ("Granny").enabled);
		Assert.Equal (new [] { "animation Stun", "animation walk" }, Get<Animator> ("Granny").Played);
		Play ("press GameManager GetSparkPlugFromgranny");
		Assert.True (Shown ("hand_sparkplug") && Game_Manager.instance.isPlugInstalled);
	}

	[Fact]
	public void CarWarnsOnDaysEightAndNineAndRunsAwayOnDayTen ()
	{
		Start (8, "press GameManager StartCar");
		Assert.Equal ("No Current! Battery Required to start a Car", Text ("Txt_warning"));
		Info.DayNo = 9;
		Play ("press GameManager StartCar");
		Assert.Equal ("SparkPlug Required to replace", Text ("Txt_warning"));
		Assert.Empty (Get<Animator> ("Car").Played);
		Info.DayNo = 10;
		Play ("press GameManager StartCar");
		Assert.True (Get<AudioSource> ("Car").isPlaying);
		Assert.Equal (new [] { "animation carrunAway" }, Get<Animator> ("Car").Played);
	}

	[Fact]
	public void BatteryRepairFadesToTheCutsceneThenCompletesTheDay ()
	{
		// Day 3 takes the battery repair. At 3 s the fade's alpha is past 1 with the main camera
		// still shown, at 3.5 s the cutscene cameras take over, and 3 s later the day completes (3
		// becomes 4).
		Start (3, "press GameManager InstallbatteryNow", "wait 3");
		Assert.False (Shown ("Granny"));
		Assert.True (Get<Image> ("blacker").color.a > 1 && Shown ("MainCamera"));
		Play ("wait 0.5");
		Assert.False (Shown ("MainCamera") || Shown ("Car"));
		Assert.True (Shown ("CutSceneCamera") && Shown ("CutSceneCameraBattery"));
		Play ("wait 3");
		Assert.True (Shown ("panelLevelComplete"));
		Assert.Equal (4, Info.DayNo);
	}

	[Fact]
	public void PlugRepairShowsTheBatteryInPlace ()
	{
		Start (9, "press GameManager InstallPlugNow", "wait 4.1");
		Assert.True (Shown ("CutSceneCameraPlug") && Shown ("BatteryAlreadyInstalled"));
		Play ("wait 3");
		Assert.Equal (10, Info.DayNo);
	}

	[Fact]
	public void WellCutsceneReturnsToTheMainCamera ()
	{
		Start (1, "touch Player brunnsvev", "key P", "press GameManager dropWellWoodenObjectPermanantly", "key D");
		// A permanent drop spawns no prop clone.
		Assert.Null (Host.All ().FirstOrDefault (g => g.name == "prop_brunnsvev(Clone)"));
		// Hidden by the test, so the end of the cutscene can be seen showing it again.
		Find ("MoveButton").SetActive (false);
		Play ("press GameManager InstallWellNow", "wait 4.1");
		Assert.True (Shown ("CutSceneWellCamera"));
		Assert.Equal (new [] { "animation Well rope" }, Get<Animator> ("wellrope").Played);
		Play ("wait 15");
		Assert.True (Shown ("MainCamera") && Shown ("MoveButton") && Shown ("SmallPoint"));
		Assert.False (Shown ("CutSceneWellCamera"));
	}

	[Fact]
	public void MessageStopsTimeUntilClosed ()
	{
		Start (1);
		// Picks the second sprite for the message.
		Game_Manager.instance.isMessage2 = true;
		Play ("press GameManager ShowMessage");
		Assert.True (Shown ("MessageImage"));
		Assert.Equal ("message2", Get<Image> ("MessageImage").sprite.name);
		Assert.Equal (0, Time.timeScale);
		Play ("press GameManager CloseMessage");
		Assert.False (Shown ("MessageImage"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeAndMutesGranny ()
	{
		Start (1, "press GameManager Pause");
		Assert.True (Shown ("panelPause") && Get<AudioSource> ("Granny").mute);
		Assert.Equal (0, Time.timeScale);
		Play ("press GameManager Resume");
		Assert.False (Shown ("panelPause") || Get<AudioSource> ("Granny").mute);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void NextLevelSavesOnlyAHigherDay ()
	{
		// With 7 saved, finishing day 3 leaves 7. With 2 saved, it writes 3. The 0.2 s wait lets
		// the reloaded scene start before its day text is read.
		PlayerPrefs.SetInt ("DayNo", 7);
		Start (3, "press GameManager NextLevel");
		Assert.Equal (7, PlayerPrefs.GetInt ("DayNo"));
		PlayerPrefs.SetInt ("DayNo", 2);
		Play ("press GameManager NextLevel", "wait 0.2");
		Assert.Equal (3, PlayerPrefs.GetInt ("DayNo"));
		Assert.Equal ("Day 3", Text ("day"));
		Assert.Contains ("scene 1 loaded", Play ("press GameManager ReplayLevel"));
		string home = Play ("press GameManager Home");
		Assert.Contains ("an ad would show here", home);
		Assert.Contains ("scene 0 loaded", home);
		// Scene 0 has no builder here, so loading it removes the GameManager. Its instance then
		// reads false through Object's bool conversion.
		Assert.False (Game_Manager.instance);
	}

	[Fact]
	public void PropComesBackAfterTwentyFiveSecondsOfGameTime ()
	{
		// While paused timeScale is 0, so each frame adds no time and the 30 s pass as none. Only
		// 24.8 s of game time then passes, short of 25, and 0.3 s more crosses it.
		Start (1, "touch Player key", "key P", "press GameManager resetprobs key", "press GameManager Pause", "wait 30", "press GameManager Resume", "wait 24.8");
		Assert.False (Shown ("key"));
		Play ("wait 0.3");
		Assert.True (Shown ("key"));
	}

	[Fact]
	public void ShowSetsTheWarningText ()
	{
		// Press joins every word after the method name into its string argument.
		Start (1, "press GameManager show Find the key");
		Assert.Equal ("Find the key", Text ("Txt_warning"));
	}

	[Fact]
	public void BlockerStopsGrannyAtTheDoorForFiveSecondsWhenActive ()
	{
		// An active blocker turns the door's obstacle on for 5 s. Once isactive is false, a touch
		// leaves the obstacle off even though the test had turned it on.
		Start (1, "touch Granny blocker");
		Assert.True (Get<NavMeshObstacle> ("door").enabled);
		Play ("wait 5.1");
		Assert.False (Get<NavMeshObstacle> ("door").enabled);
		Get<NavMeshController> ("blocker").isactive = false;
		Get<NavMeshObstacle> ("door").enabled = true;
		Play ("touch Granny blocker");
		Assert.False (Get<NavMeshObstacle> ("door").enabled);
	}

	[Fact]
	public void BulletIsRemovedOnItsFirstCollision ()
	{
		// "hit" sends OnCollisionEnter to both objects, each with the other's collider.
		Assert.Contains ("bullet: destroyed", Start (1, "hit bullet door"));
	}

	[Fact]
	public void FirstDayTaskListSurvivesSceneLoads ()
	{
		Start (1);
		DayTask first = DayTask.instance;
		// Reloading builds another DayTask. The first must outlast the load and stay live, with
		// only one DayTask left in the scene.
		Play ("press GameManager ReplayLevel", "wait 0.2");
		Assert.Same (first, DayTask.instance);
		Assert.True (first);
		Assert.Single (Host.All (), g => g.GetComponent<DayTask> () != null);
	}
}
