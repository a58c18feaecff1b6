/*
 * Checks the game's scripts through the scenes that Host.Build makes. Each test sets saved values,
 * loads a scene, sends messages or keys, and asserts on what is left active, the texts,
 * PlayerPrefs and the time scale. Load, Send and Escape each run at least one frame, so a queued
 * load is applied and Start and Update react before the assertions. Find returns null for inactive
 * objects, so "shown" and "hidden" are tested as non-null and null.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job, through the scenes that the example host builds and the frames it runs. The
// engine stand-in's state is shared, so the tests stay in this one class and run one at a time.
public class JobTests
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this resets the shared prefs, time scale and
	/// audio pause. Objects and pending invokes are not reset here; the first Load destroys and
	/// clears them.
	/// </summary>
	public JobTests()
	{
		PlayerLoop.Build = Host.Build;
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
	}

	/// <summary>
	/// One frame is enough: the queued load is applied at the start of that frame, and then Start
	/// and Update run on the new objects.
	/// </summary>
	static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Host.Run(0.1f);
	}

	static void Send(string target, string method, string value = null)
	{
		GameObject.Find(target).SendMessage(method, value);
		Host.Run(0.1f);
	}

	/// <summary>
	/// The key is down only in this one frame.
	/// </summary>
	static void Escape() { Host.Run(0.1f, KeyCode.Escape); }
	static GameObject Find(string name) { return GameObject.Find(name); }
	static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	static string PlaySprite() { return Find("Play").GetComponent<Image>().sprite.name; }
	static Pause LevelPause() { return Find("Canvas").GetComponent<Pause>(); }
	static bool RadarOn() { return Find("Player").GetComponent<RadarSystem1>().enabled; }

	static void AssertFocus(string marker)
	{
		Assert.Same(Find(marker).transform, Find("Pointer").GetComponent<SmoothFollow2D>().target);
		Assert.Same(Find(marker).transform, Find("Tracker").GetComponent<SmoothFollow2D>().target);
	}

	[Fact]
	public void SplashRestoresTimeAndLoadsTheMenuAfterSixSeconds()
	{
		// A zero time scale checks that the splash scene sets it back to 1.
		Time.timeScale = 0;
		Load("splash");
		Assert.Equal(1, Time.timeScale);
		// With the 0.1 s of Load this makes about 5.6 s on the splash; after the next 1.5 s it is
		// about 7.1 s.
		Host.Run(5.5f);
		Assert.Equal("splash", Application.loadedLevelName);
		Host.Run(1.5f);
		Assert.Equal("NightMenuScene", Application.loadedLevelName);
	}

	[Fact]
	public void MissionSelectFocusesTheHighestUnlockedMission()
	{
		Load("MissionNew");
		AssertFocus("1");
		PlayerPrefs.SetInt("Unlockedmissions", 4);
		Load("MissionNew");
		AssertFocus("4");
		Assert.Equal("Unlocked", PlaySprite());
		// Each frame moves the pointer half of the remaining gap (5 × 0.1). From x = 0, the gap of
		// 12 to marker 4 has nearly vanished after 30 frames.
		Host.Run(3);
		Assert.Equal(Find("4").transform.position.x, Find("Pointer").transform.position.x, 2);
	}

	[Fact]
	public void TappingAMarkerShowsWhetherItIsUnlocked()
	{
		// A count of 2 unlocks markers 1 and 2 and leaves 3 locked.
		PlayerPrefs.SetInt("Unlockedmissions", 2);
		Load("MissionNew");
		Send("3", "OnMouseDown");
		AssertFocus("3");
		Assert.Equal("Locked", PlaySprite());
		Send("2", "OnMouseDown");
		Assert.Equal("Unlocked", PlaySprite());
	}

	[Fact]
	public void PlayLoadsTheCutsceneOfAnUnlockedMissionOnly()
	{
		PlayerPrefs.SetInt("Unlockedmissions", 2);
		Load("MissionNew");
		Send("3", "OnMouseDown");
		Send("3", "load");
		Assert.Equal("MissionNew", Application.loadedLevelName);
		Send("2", "OnMouseDown");
		Send("2", "load");
		// Host.Build leaves this cutscene scene empty; only its name is checked.
		Assert.Equal("GamePlay2nCut", Application.loadedLevelName);
	}

	[Fact]
	public void MissionSelectLeavesByEscapeAndBack()
	{
		Load("MissionNew");
		Escape();
		// The Escape frame only queues the load; this extra frame applies it.
		Host.Run(0.1f);
		Assert.Equal("NightMenuScene", Application.loadedLevelName);
		Load("MissionNew");
		Send("1", "back");
		Assert.Equal("stor2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, true, true, true)]
	[InlineData(3, false, false, true)]
	[InlineData(5, false, false, false)]
	public void OldSelectHidesTheLocksOfUnlockedMissions(int unlocked, bool lock2, bool lock3, bool lock4)
	{
		PlayerPrefs.SetInt("Unlockedmissions", unlocked);
		Load("Missions");
		// The cases fit Lock N being gone once the count reaches N: 1 keeps all three, 3 keeps
		// only Lock4, and 5 keeps none.
		Assert.Equal(new[] { lock2, lock3, lock4 }, new[] { Find("Lock2") != null, Find("Lock3") != null, Find("Lock4") != null });
	}

	[Fact]
	public void OldSelectShowsTheLoadRisingAfterALockedPress()
	{
		Load("Missions");
		var bar = Find("LoadingBar").GetComponent<Image>().rectTransform;
		// The y scale of 0.5 checks that only x follows the progress.
		bar.localScale = new Vector3(0, 0.5f, 1);
		Send("Missions", "LoadLevel", "scene2");
		Assert.Equal("", Text("Loadingtext"));
		Send("Missions", "LoadLevel", "GamePlay1");
		// Send's frame raised the new load to 0.25, so the text and the x scale show a quarter.
		Assert.Equal("25%", Text("Loadingtext"));
		Assert.Equal(new Vector3(0.25f, 0.5f, 1), bar.localScale);
		Host.Run(0.1f);
		Assert.Equal("50%", Text("Loadingtext"));
		// The three frames take progress to 0.75 and then 1, which queues GamePlay1; the third
		// frame applies it.
		Host.Run(0.3f);
		Assert.Equal("GamePlay1", Application.loadedLevelName);
	}

	[Fact]
	public void OldSelectBackLoadsTheStore()
	{
		Load("Missions");
		Send("Missions", "back");
		Assert.Equal("storeScene2", Application.loadedLevelName);
	}

	[Fact]
	public void EscapePausesAndEscapeOrResumeUndoesIt()
	{
		Load("GamePlay1n");
		Escape();
		Escape();
		Assert.Equal(1, Time.timeScale);
		Host.Run(0.5f);
		AssertPaused(true);
		Assert.StartsWith("TIP", Text("PauseTip"));
		Escape();
		AssertPaused(false);
		Escape();
		Host.Run(0.5f);
		// After a second pause, the Resume message must undo it in the same way as Escape.
		Send("Canvas", "Resume");
		AssertPaused(false);
	}

	/// <summary>
	/// A pause counts only if all five agree: menu shown, top bar hidden, radar off, audio paused
	/// and time scale 0.
	/// </summary>
	static void AssertPaused(bool paused)
	{
		Assert.Equal(paused, Find("PauseMenu") != null);
		Assert.Equal(!paused, Find("TopBar") != null);
		Assert.Equal(!paused, RadarOn());
		Assert.Equal(paused, AudioListener.pause);
		Assert.Equal(paused ? 0 : 1, Time.timeScale);
	}

	[Fact]
	public void MenuRestartAndNextLoadTheirLevels()
	{
		Load("GamePlay1");
		Escape();
		Host.Run(0.5f);
		Send("Canvas", "Menu");
		Assert.Equal("storeScene2", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Load("GamePlay1");
		// Restart must rebuild the whole scene, so the destroyed enemy is back afterwards.
		Object.Destroy(Find("Enemy1"));
		Escape();
		Send("Canvas", "Restart");
		Assert.Equal("GamePlay1", Application.loadedLevelName);
		Assert.False(AudioListener.pause);
		Assert.NotNull(Find("Enemy1"));
		// Build makes a Canvas in scene2, scene3 and GamePlay3 as well, so each next in the chain
		// has a receiver.
		foreach (var level in new[] { "scene2", "scene3", "GamePlay3" })
		{
			Send("Canvas", "next");
			Assert.Equal(level, Application.loadedLevelName);
		}
	}

	[Fact]
	public void GameOverShowsItsDialogAndEscapeNoLongerPauses()
	{
		Load("GamePlay1");
		Send("Canvas", "GameOver");
		Assert.NotNull(Find("GameOverDialog"));
		Assert.StartsWith("TIP", Text("gameOverTip"));
		Assert.Null(Find("TopBar"));
		Escape();
		Host.Run(0.5f);
		Assert.Null(Find("PauseMenu"));
		Assert.Equal(1, Time.timeScale);
	}

	static void DestroyEnemies()
	{
		// The array is taken before any destroy. Destroy acts at once, and the frame after lets
		// the controller notice that no enemies are left.
		foreach (var enemy in GameObject.FindGameObjectsWithTag("Enemy")) Object.Destroy(enemy);
		Host.Run(0.1f);
	}

	[Theory]
	[InlineData("GamePlay1n", 500, 1, 2)]
	[InlineData("GamePlay5n", 5000, 1, 6)]
	[InlineData("GamePlay1n", 500, 7, 7)]
	public void LastEnemyGonePaysOnceAndUnlocksTheNextMission(string level, int pay, int unlocked, int unlockedAfter)
	{
		PlayerPrefs.SetInt("cash", 1000);
		PlayerPrefs.SetInt("Unlockedmissions", unlocked);
		Load(level);
		Find("Player").GetComponent<AmmoUsedCost>().AmmoUsedPrice = 300;
		DestroyEnemies();
		var reward = LevelPause().MissionRewardCash;
		// For example, with GamePlay1n and a reward of 6500, the total is 1000 + 500 − 300 + 6500
		// = 7700.
		var total = 1000 + pay - 300 + reward;
		Assert.InRange(reward, 6000, 7999);
		Assert.Equal(new[] { "1000 $", pay + " $", "300 $", reward + " $", total + " $" },
			new[] { Text("PreviousCashText"), Text("DestructionCashText"), Text("AmmoUsedText"), Text("MissionRewardText"), Text("TotalCashText") });
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("Unlockedmissions"));
		Assert.False(RadarOn());
		// The new total is only read back from the prefs after this further half second.
		Host.Run(0.5f);
		Assert.Equal(total, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void SavedCashIsFlooredAtZero()
	{
		Load("GamePlay1n");
		// With no saved cash and a reward of 6000, the total is 0 + 500 − 100000 + 6000 = −93500.
		// The text shows this, but 0 is saved.
		Find("Player").GetComponent<AmmoUsedCost>().AmmoUsedPrice = 100000;
		DestroyEnemies();
		Assert.Equal(0, PlayerPrefs.GetInt("cash"));
		Assert.StartsWith("-", Text("TotalCashText"));
	}

	[Fact]
	public void EnemyBarShowsTheShareOfEnemiesLeft()
	{
		Load("GamePlay2n");
		MissionCompleteControllernew.Renem = 2;
		Host.Run(0.1f);
		Assert.Equal("2/3", Text("EnemyHealthTex"));
		// The bar's x scale is 2/3, checked to four decimals, about 0.6667.
		Assert.Equal(2.0 / 3, Find("EnemyHealth").GetComponent<Image>().rectTransform.localScale.x, 4);
	}

	[Fact]
	public void RadarIsOffWhileItsDialogIsUp()
	{
		Load("GamePlay1");
		// SetActive sends OnEnable and OnDisable at once, so the radar changes with no frame run.
		LevelPause().GameOverDialog.SetActive(true);
		Assert.False(RadarOn());
		LevelPause().GameOverDialog.SetActive(false);
		Assert.True(RadarOn());
	}
}
