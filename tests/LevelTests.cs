using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, on each of the six levels, played as the start plays them.
public class LevelTests
{
	/// <summary>
	/// Each theory runs once per build index 3 … 8; the tables below are read at n - 3, so index 3
	/// is entry 0.
	/// </summary>
	public static TheoryData<int> Levels = new TheoryData<int> { 3, 4, 5, 6, 7, 8 };
	// By build index 3 … 8: the first frame's clock, the target, the LevelSel saved, the died that hides the failure panel, the notice.
	static readonly string[] firstClock = { "01:49:98", "02:14:98", "02:29:98", "02:59:98", "03:29:98", "04:19:98" };
	static readonly int[] target = { 8, 12, 18, 24, 30, 35 };
	static readonly string[] levelSel = { "LevelSel2 = 2", "LevelSel3 = 3", "LevelSel4 = 4", "LevelSel5 = 5", "LevelSel6 = 6", "LevelSel10 = 10" };
	static readonly int[] died = { 6, 8, 10, 12, 14, 14 };
	static readonly string[] notice = { "4 Seconds Added", "4 Seconds Added", "4 Seconds Added", "4 Seconds Added", " 2 Seconds Added", " 2 Seconds Added" };

	static void Play(int n)
	{
		// Score.isPausee and Status5.died are static, so a value set by an earlier test would
		// otherwise hold the clock or hide the failure panel here.
		Score.isPausee = false;
		Status5.died = 0;
		Program.Start(n);
		Engine.log.Clear();
	}

	// The clock runs out in the next frame.
	static void RunOut()
	{
		// With 0.01 s left, the one 0.02-s frame that the wait plays (0.02 / 0.02 rounds to 1)
		// takes the clock past zero.
		Program.Run("set myTimer 0.01");
		Program.Run("wait 0.02");
	}

	// One frame with a click in the middle of the button drawn with that style.
	static void Click(string button)
	{
		// Single throws unless exactly one drawn item carries that text, so a missing or doubled
		// button fails the test here.
		Rect r = Engine.drawn.Single(d => d.what == button).rect;
		Engine.click = new[] { r.x + r.width / 2, r.y + r.height / 2 };
		// Engine.Step rather than a wait: a scene that this click asks for is built at the end of
		// the frame, but its first frame plays only on the next wait.
		Engine.Step(Program.frame);
	}

	static object Field(string name)
	{
		return Program.level.GetType().GetField(name).GetValue(Program.level);
	}

	static bool Drawn(string what)
	{
		return Engine.drawn.Any(d => d.what == what);
	}

	static int Logged(string entry)
	{
		return Engine.log.Count(e => e == entry);
	}

	[Theory, MemberData(nameof(Levels))]
	public void PlayStartsTheClockAndResetsTheStatics(int n)
	{
		Play(n);
		foreach (var field in new[] { "levelRestart", "MissionComplete_bool", "GameOver_bool" })
			Program.Run("set " + field + " true");
		Program.Run("set enemyLength 5");
		// The second Play must bring back the starting values of the fields dirtied in the first.
		Play(n);
		Assert.True(Drawn("texture time"));
		Assert.True(Drawn("label \"" + firstClock[n - 3] + "\""));
		Assert.True(Program.player.activeSelf);
		Assert.False(Program.cam.activeSelf);
		Assert.Equal(new object[] { false, 0, false, false }, new[] { Field("levelRestart"), Field("enemyLength"), Field("MissionComplete_bool"), Field("GameOver_bool") });
	}

	[Theory, MemberData(nameof(Levels))]
	public void PauseHoldsTheClock(int n)
	{
		Play(n);
		float start = (float)Field("myTimer");
		Program.Run("set Score.isPausee true");
		Program.Run("wait 1");
		Assert.Equal(start, (float)Field("myTimer"));
		Program.Run("set Score.isPausee false");
		Program.Run("wait 1");
		// Fifty 0.02-s float subtractions drift, so the one second is checked to two decimals.
		Assert.Equal(start - 1, (float)Field("myTimer"), 2);
	}

	[Theory, MemberData(nameof(Levels))]
	public void ClearShowsTheMissionCompletePanelTwoSecondsLater(int n)
	{
		Play(n);
		Program.Run("set enemyLength " + target[n - 3]);
		// The panel must be absent at 1.9 s and drawn by 2.1 s.
		Program.Run("wait 1.9");
		Assert.False(Drawn("texture missioncomplete"));
		Program.Run("wait 0.2");
		Assert.True(Drawn("texture missioncomplete") && Drawn("button 11") && Drawn("button 9"));
		Program.Run("wait 1");
		Assert.Contains("saved Level" + (n - 2) + "Completed = 1", Engine.log);
		Assert.Equal(n == 3, Engine.log.Contains("saved LevelClear = 1"));
		// Intestritial = 1 is saved once, not on each of the 50 frames of the extra second.
		Assert.Equal(1, Logged("saved Intestritial = 1"));
		Assert.True((bool)Field("MissionComplete_bool"));
		Assert.True(Program.cam.activeSelf);
		Assert.False(Program.player.activeSelf);
		Assert.Equal(1f, (float)Field("myTimer"));
	}

	[Theory, MemberData(nameof(Levels))]
	public void NextLoadsTheNextSceneTwoSecondsLater(int n)
	{
		Play(n);
		Program.Run("set enemyLength " + target[n - 3]);
		Program.Run("wait 2.1");
		// died is set to 5 so that Next resetting it to 0 can be seen.
		Program.Run("set Status5.died 5");
		Click("button 11");
		Assert.Equal(0, Status5.died);
		Program.Run("wait 1.9");
		Assert.DoesNotContain("saved " + levelSel[n - 3], Engine.log);
		Assert.Equal(n, Application.loadedLevel);
		Program.Run("wait 0.1");
		Assert.Contains("saved " + levelSel[n - 3], Engine.log);
		Assert.Contains("loading indicator started (Large)", Engine.log);
		Assert.Equal(n + 1, Application.loadedLevel);
	}

	[Theory, MemberData(nameof(Levels))]
	public void FailShowsTheFailurePanelUnlessDiedIsTheLevelsNumber(int n)
	{
		Play(n);
		Program.Run("set Score.haha true");
		RunOut();
		Program.Run("wait 1");
		Assert.True(Drawn("texture levelfail") && Drawn("button 10") && Drawn("button 9"));
		Assert.True((bool)Field("GameOver_bool"));
		Assert.False(Score.haha);
		Assert.Equal(0f, (float)Field("myTimer"));
		Assert.True(Drawn("label \"00:00:00\""));
		Assert.Equal(1, Logged("saved Intestritial = 1"));
		Assert.True(Program.cam.activeSelf);
		Assert.False(Program.player.activeSelf);

		Play(n);
		// With died equal to the level's number, the same run-out must leave the failure panel
		// hidden and GameOver_bool false.
		Program.Run("set Status5.died " + died[n - 3]);
		RunOut();
		Program.Run("wait 1");
		Assert.False(Drawn("texture levelfail"));
		Assert.False((bool)Field("GameOver_bool"));
	}

	[Theory, MemberData(nameof(Levels))]
	public void RetryLoadsTheSameSceneAfresh(int n)
	{
		Play(n);
		RunOut();
		Click("button 10");
		Assert.True((bool)Field("levelRestart"));
		Assert.Equal(n, Application.loadedLevel);
		Assert.Contains("scene " + n + " asked for", Engine.log);
		// This wait plays the rebuilt scene's first frame, in which its Start runs.
		Program.Run("wait 0.02");
		Assert.False((bool)Field("levelRestart"));
		Assert.True(Drawn("label \"" + firstClock[n - 3] + "\""));
		Assert.False(Drawn("texture levelfail"));
	}

	[Theory, MemberData(nameof(Levels))]
	public void MenuLoadsSceneZero(int n)
	{
		Play(n);
		RunOut();
		Click("button 9");
		// Scene 0 has no level class, so Build sets ended; loadedLevel still reads 0 because
		// LoadScene writes it before building.
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Program.ended);
	}

	[Theory, MemberData(nameof(Levels))]
	public void ObjectivePanelHoldsTheClockAndGoesOn(int n)
	{
		Play(n);
		Program.Run("set level_second true");
		Program.Run("set Status5.died 5");
		Program.Run("wait 1");
		Assert.Equal(1f, (float)Field("myTimer"));
		// In scene 7 this panel offers the button drawn with style 10, which restarts the level,
		// in place of the objective textures.
		if (n == 7)
		{
			Click("button 10");
			Assert.True((bool)Field("levelRestart"));
			Assert.Equal(7, Application.loadedLevel);
			return;
		}
		Assert.True(Drawn("texture objective_level2") && Drawn("texture objective2"));
		Click("button 1");
		Assert.Equal(0, Status5.died);
		Program.Run("wait 2");
		Assert.Equal(n + 1, Application.loadedLevel);
	}

	[Theory, MemberData(nameof(Levels))]
	public void SecondsAddedShowsForThreeSeconds(int n)
	{
		Play(n);
		Program.Run("set min true");
		// 2.98 s is 149 frames, with the notice still showing; 0.04 s more makes 151 frames, by
		// which it must be gone.
		Program.Run("wait 2.98");
		Assert.True(Drawn("label \"" + notice[n - 3] + "\""));
		Program.Run("wait 0.04");
		Assert.False((bool)Field("min"));
		Assert.False(Drawn("label \"" + notice[n - 3] + "\""));
	}

	[Theory, MemberData(nameof(Levels))]
	public void ScreenshotWritesOneFileAFrame(int n)
	{
		Play(n);
		// Screenshots are written to the current directory, so the test moves to a new temporary
		// one first.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		// Held keys last one frame, so each key command is its own frame with z down, and each
		// writes one numbered file.
		Program.Run("key z");
		Program.Run("key z");
		Program.Run("wait 0.02");
		Assert.Equal(new[] { "screenshot ScreenShot0.png written, size x2", "screenshot ScreenShot1.png written, size x2" }, Engine.log.Where(e => e.StartsWith("screenshot")));
		Assert.True(File.Exists("ScreenShot0.png") && File.Exists("ScreenShot1.png"));
	}
}
