/*
 * Drives level 1 through Host.Open and Host.Do and checks the scene by object name. Launch clears
 * PlayerPrefs and rebuilds the level, Open rebuilds it keeping them, and Do returns what the game
 * printed, so sounds, ads and posts are asserted as text. Find only sees active objects, so a null
 * result means the object is hidden or gone. The host, Time, Input, PlayerPrefs and the scene are
 * all static, which is why the tests run one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays Program's level 1 through the stand-in's frames with the host's commands.</summary>
public class GameTests
{
	static StringWriter output;

	/// <summary>
	/// No test calls Main, so the level is registered here.
	/// </summary>
	static GameTests() { Application.levels[1] = Program.Level1; }

	static void Launch()
	{
		PlayerPrefs.DeleteAll();
		Open();
	}

	static void Open()
	{
		Console.SetOut(output = new StringWriter());
		// Pausing sets the static timeScale to 0, which would otherwise carry into the next test.
		Time.timeScale = 1;
		Host.Open(1);
	}

	/// <summary>Runs the commands and returns what was printed since the last call.</summary>
	static string Do(params string[] commands)
	{
		foreach (string command in commands) Host.Do(command);
		string printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}

	/// <summary>Starts a level whose settings the scene has, changed by <paramref name="settings"/>.</summary>
	static void Play(Action<GameLogic> settings = null)
	{
		Launch();
		// GameLogic is still disabled here, so its Start has not run yet and will read the changed
		// values when the level begins.
		settings?.Invoke(Get<GameLogic>("GameLogic"));
		Do("tap Play", "tap HelpWindow", "wait 0.1");
	}

	static string Win()
	{
		Play(level => level.winScore = 10);
		// The first enemy appears after 1.5 s of play, so after 2 s one is on screen, and its 10
		// points meet winScore 10.
		return Do("wait 2", "tap Enemy(Clone)");
	}

	static T Get<T>(string name) where T : Component => (T)GameObject.Find(name).GetComponent(typeof(T));
	static string Text(string name) => Get<TextMesh>(name).text;
	static string Icon(string name) => Get<MeshRenderer>(name).material.mainTexture.name;
	static int Bar(string name) => Get<UI_ProgressBar>(name).currentValue;
	static UI_Ingame Ui => Get<UI_Ingame>("IngameUI");

	[Fact]
	public void StartShowsTheMenuUnlessRestarted()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("TopScore", 42);
		Open();
		Do("wait 3");
		Assert.Equal("BEST SCORE: 42", Text("BestScore"));
		Assert.False(Get<GameLogic>("GameLogic").enabled);
		Assert.Equal("", Text("Time"));
		Assert.Null(GameObject.Find("EnemySpawner"));

		PlayerPrefs.SetInt("WentHome", 0);
		Open();
		Do("wait 0.1");
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.Equal("60", Text("Time"));
	}

	[Fact]
	public void PlayShowsTheHelpWhoseTapStartsTheLevel()
	{
		Launch();
		Assert.Contains("ad: interstitial shown", Do("tap Play"));
		Assert.NotNull(GameObject.Find("HelpWindow"));
		Assert.Null(GameObject.Find("MenuExit"));
		Do("tap HelpWindow", "wait 0.1");
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.Equal(new object[] { "0", "60", 3, 0 }, new object[] { Text("Score"), Text("Time"), Bar("Lives"), Bar("Misses") });
	}

	[Fact]
	public void SwitchesFlipTheSettingAndIconAndSilenceClicks()
	{
		Launch();
		Assert.Contains("sound: click", Do("tap MenuMusic"));
		Assert.Equal(0, PlayerPrefs.GetInt("Music"));
		Assert.Equal("music_off", Icon("MenuMusic"));
		Assert.DoesNotContain("sound: click", Do("tap MenuSound", "tap Play"));
		Open();
		Do("tap Pause");
		Assert.Equal(new[] { "music_off", "sound_off", "music_off" }, new[] { Icon("PauseMusic"), Icon("PauseSound"), Icon("MenuMusic") });
		Do("tap PauseMusic");
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(new[] { "music_on", "music_on" }, new[] { Icon("PauseMusic"), Icon("MenuMusic") });
	}

	[Fact]
	public void TapsScoreOrMissAndEnemiesAtTheBaseCostLives()
	{
		Play();
		Do("wait 2", "tap Enemy(Clone)");
		Assert.Equal("10", Text("Score"));
		// The timer text is neither an enemy nor the pause button, so this tap counts as a miss.
		Do("tap Time");
		Assert.Equal(1, Bar("Misses"));
		Do("wait 7.5");
		// In 7.5 s a spawned enemy falls the 5.8 units from 2.6 to the base line at -3.2. The
		// lives bar then shows 2 icons of 0.3, a width of 0.6.
		Assert.Equal(2, Bar("Lives"));
		Assert.Equal(0.6f, Get<Transform>("Lives").localScale.x, 3);
	}

	[Fact]
	public void PauseStopsTheClockAndResumeGoesOn()
	{
		Play();
		Do("tap Pause", "wait 2");
		Assert.Equal("60", Text("Time"));
		Do("tap Resume", "wait 2");
		// Only unpaused frames count: a little over 2 s gone leaves about 57.9 s, and the ceiling
		// shows 58.
		Assert.Equal("58", Text("Time"));
		Assert.Equal(0, Bar("Misses"));
	}

	[Fact]
	public void RestartPlaysAgainAndExitGoesToTheMenu()
	{
		Play();
		Do("wait 2", "tap Enemy(Clone)", "tap Pause", "tap Restart", "wait 0.1");
		Assert.Null(GameObject.Find("MainMenu"));
		Assert.Equal("0", Text("Score"));
		Assert.Equal("60", Text("Time"));
		Do("tap Pause", "tap PauseExit");
		Assert.NotNull(GameObject.Find("Play"));
		Assert.False(Get<GameLogic>("GameLogic").enabled);
	}

	[Fact]
	public void EndWindowsShowBonusesTotalsAndRecords()
	{
		string printed = Win();
		Assert.Contains("sound: win", printed);
		Assert.Contains("ad: interstitial shown", printed);
		Assert.Equal("YOU WON!", Text("GameOver"));
		// The values fit score + lives + 10 × seconds left: 10 + 3 + 58 × 10 = 593.
		Assert.Equal(new[] { "10", "3", "580", "593" }, new[] { Text("ScoreValue"), Text("LifeBonusValue"), Text("TimeBonusValue"), Text("TotalValue") });
		Assert.Equal(593, PlayerPrefs.GetInt("TopScore"));
		Assert.Equal("NEW RECORD!", Text("NewRecord"));

		Play(level => level.fails = 1);
		// With fails at 1, the first miss ends the level.
		Assert.Contains("sound: lose", Do("tap Time"));
		Assert.Equal("GAME OVER", Text("GameOver"));
		Assert.Equal("0", Text("ScoreValue"));
		Assert.All(new[] { "LifeBonusRow", "TimeBonusRow", "TotalRow" }, row => Assert.Null(GameObject.Find(row)));
	}

	[Fact]
	public void RunningOutOfTimeOrLivesLoses()
	{
		Play(level => level.time = 1);
		Do("wait 1");
		Assert.Equal("GAME OVER", Text("GameOver"));
		Play(level => level.lives = 1);
		// With one life, the first enemy to reach the base line within 8 s loses the level.
		Do("wait 8");
		Assert.Equal("GAME OVER", Text("GameOver"));
	}

	[Fact]
	public void ShareButtonPostsAQuoteWithTheScore()
	{
		Win();
		string post = Do("tap FacebookGO(Clone)");
		// The quote is random, so any quote from the list passes.
		Assert.Contains(GameConstants.facebookQuotes, quote => post.Contains("facebook post: " + quote + " My score: 10"));
		GameObject.Find("FacebookGO(Clone)").SendMessage("DestroyFacebook");
		Assert.Null(GameObject.Find("FacebookGO(Clone)"));
	}

	[Fact]
	public void QuitResetsTheProgress()
	{
		Launch();
		PlayerPrefs.SetInt("CurrentLevel", 3);
		PlayerPrefs.SetInt("WentHome", 0);
		PlayerPrefs.SetInt("ThisLevelScore", 7);
		Do("tap MenuExit");
		Assert.Equal(new[] { 1, 1, 0 }, new[] { PlayerPrefs.GetInt("CurrentLevel"), PlayerPrefs.GetInt("WentHome"), PlayerPrefs.GetInt("ThisLevelScore") });
	}

	[Fact]
	public void ProgressBarGrowsFromItsLeftEdgeUpToItsMaximum()
	{
		Launch();
		UI_ProgressBar bar = Get<UI_ProgressBar>("Lives");
		bar.SetValue(3);
		// The second value is over maxValue 3 and is held at 3. Three icons of 0.3 make a width of
		// 0.9, and the texture tiles 3 times.
		bar.SetValue(4);
		Assert.Equal(3, bar.currentValue);
		Assert.Equal(0.9f, bar.transform.localScale.x, 3);
		// The left edge stays where it began: the bar's x of -2.1 minus half its first width of
		// 0.3 is -2.25.
		Assert.Equal(-2.25f, bar.transform.localPosition.x - 0.45f, 3);
		Assert.Equal(3, Get<MeshRenderer>("Lives").material.mainTextureScale.x);

		GameObject configured = new GameObject("Configured");
		configured.AddComponent<MeshRenderer>();
		UI_ProgressBar three = configured.AddComponent<UI_ProgressBar>();
		three.currentValue = three.maxValue = 3;
		Do("wait 0.1");
		// A bar set to 3 before its first frame is scaled to 3 once it starts.
		Assert.Equal(3, configured.transform.localScale.x);
	}

	[Fact]
	public void SetInitStatsShiftsTheMissesBarOrHidesWhatIsUnused()
	{
		Launch();
		Ui.SetInitStats(0, 3, 60, 3);
		Assert.Equal(1.5f, Get<Transform>("Misses").localPosition.x, 3);
		Ui.SetInitStats(0, 0, 0, 3);
		Assert.Null(GameObject.Find("Misses"));
		Assert.Null(GameObject.Find("Time"));
	}

	[Fact]
	public void SetStatsTotalsAnnouncesTheFirstRecordOnceAndPulsesOnChange()
	{
		Launch();
		Ui.SetStats(200, 0, 15, 2);
		// The total works out as 200 + 2 + 15 × 10 = 352.
		Assert.Equal("352", Ui.GO_TotalScoreValue_UI.text);
		Ui.SetStats(300, 0, 15, 2);
		// Two pieces mean "sound: record" was printed exactly once across both record scores.
		Assert.Equal(2, Do("wait 1").Split("sound: record").Length);
		Assert.Equal(300, PlayerPrefs.GetInt("TopScore"));
		Ui.SetStats(300, 0, 15, 2);
		Do("wait 0.1");
		// An unchanged score starts no pulse, so the scale stays at 1.
		Assert.Equal(1, Get<Transform>("Score").localScale.x);
		Ui.SetStats(301, 0, 15, 2);
		Do("wait 0.1");
		Assert.True(Get<Transform>("Score").localScale.x > 1);
	}

	[Fact]
	public void EndWindowNeedsStatsAndIgnoresResumeAndHiddenButtons()
	{
		Launch();
		// With no stats set yet, the end window throws FormatException.
		Assert.Throws<FormatException>(() => Ui.ShowEndWindow(true));
		Play();
		Do("tap Pause");
		Ui.SetStats(0, 0, 10, 3);
		Ui.ShowEndWindow(false);
		Do("tap Resume", "tap Pause");
		// Once the end window shows, Resume is ignored, so the game stays paused.
		Assert.Equal(0, Time.timeScale);
	}
}
