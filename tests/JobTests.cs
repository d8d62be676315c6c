/*
 * Drives whole levels through Program.Start and Program.Run, then checks objects by name, the
 * static Time, Application and PlayerPrefs state, and the lines the stub AudioSource prints.
 * Before each test, the constructor resets the static settings that other tests change and sends
 * Console output into heard. As a result, assertions on "play ..." text see only that test's
 * sounds. Frame counts in the commands convert to time at 60 frames a second, so 60 frames is one
 * second.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job is played as the example program plays it: its scene builder and its commands.
public class JobTests {
	/// <summary>
	/// Collects everything written to Console, including the stub speaker's "play" and "stop"
	/// lines.
	/// </summary>
	StringWriter heard = new StringWriter();

	public JobTests() {
		PlayerPrefs.DeleteAll();
		// The pause and goal tests leave timeScale at 0, and Time is static.
		Time.timeScale = 1;
		Application.targetFrameRate = 0;
		System.Console.SetOut(heard);
	}

	static void Play(params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}
	/// <summary>
	/// GameObject.Find sees only active objects, so this throws NullReferenceException for a hidden
	/// or missing one.
	/// </summary>
	static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	static string Shown(string name) { return Find<Text>(name).text; }
	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void PauseFreezesTimeUntilPouseContinuesAfterTheDelay() {
		Program.Start("Stage_1");
		// Twenty plain frames let the level's components start before the single pouse press.
		Play("20", "pouse");
		Assert.NotNull(GameObject.Find("pouse_menu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("play se2", heard.ToString());
		// With time frozen, a pouse press after 60 frames followed by x and z leaves both the
		// pause and the level unchanged. Only the press after 40 more frames resumes.
		Play("60", "pouse", "x", "z");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("Stage_1", Application.loadedLevelName);
		Play("40", "pouse");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("pouse_menu"));
	}

	[Fact]
	public void RankIsTheLastThresholdBeatenAndOnlyAFasterTimeIsSaved() {
		Program.Start("Stage_1");
		result re = Find<result>("Canvas_UI_result");
		UI_countup clock = Find<UI_countup>("Canvas_UI_countup");
		re.rank = new float[] { 300, 200, 100 };
		// With thresholds 300, 200 and 100, a time of 150 is under two of them and gets D. A time
		// of 90 is under all three and gets C. A time of 350 is under none and gets F.
		clock.timer = 150;
		re.enable_child();
		Assert.Equal("D", re.rank_t.text);
		clock.timer = 90;
		re.enable_child();
		Assert.Equal("C", re.rank_t.text);
		clock.timer = 350;
		re.enable_child();
		Assert.Equal("F", re.rank_t.text);
		// The reloaded title shows what was saved: 90 seconds as 1:30 with rank C. The later 350
		// did not replace it.
		Program.Start("title");
		Play("1");
		Assert.Equal("RECORD TIME 1:30 RANK C", Shown("text_record"));
	}

	[Fact]
	public void SelectStepsToAnUnlockedStageAndLoadsIt() {
		PlayerPrefs.SetFloat("highscore_Stage_1", 50);
		Program.Start("title");
		// Right is held for one frame between 20-frame waits, so it counts as a single press.
		Play("20", "right", "20");
		Assert.Equal("← STAGE 2 →", Shown("text"));
		Assert.Equal("Mind the rifts", Shown("text_job"));
		// Stage 2 has no saved time. 100:0 is 6000 seconds, the same default the goal test passes
		// to GetFloat.
		Assert.Equal("RECORD TIME 100:0 RANK F", Shown("text_record"));
		// The z press starts the move, but the level changes only between 100 and 130 frames
		// later.
		Play("z", "100");
		Assert.Equal("title", Application.loadedLevelName);
		Play("30");
		Assert.Equal("Stage_2", Application.loadedLevelName);
		Assert.Contains("play se1", heard.ToString());
	}

	[Fact]
	public void SavedTimesUnlockStagesUpToStageRimit() {
		PlayerPrefs.SetFloat("highscore_Stage_3", 50);
		Program.Start("title");
		// With only Stage_3 saved, 80 frames of right stop at stage 4. With all five saved,
		// stage_rimit 5 caps it at stage 5.
		Play("80 right", "");
		Assert.Equal("← STAGE 4 →", Shown("text"));
		for (int i = 1; i <= 5; i++) PlayerPrefs.SetFloat("highscore_Stage_" + i, 50);
		Program.Start("title");
		Play("80 right", "");
		Assert.Equal("← STAGE 5 →", Shown("text"));
	}

	[Fact]
	public void ExIsOfferedOnlyForAnAOrSRank() {
		PlayerPrefs.SetFloat("highscore_Stage_1", 50);
		PlayerPrefs.SetString("highrank_Stage_1", "A");
		PlayerPrefs.SetFloat("highscore_Stage_2", 50);
		PlayerPrefs.SetString("highrank_Stage_2", "B");
		Program.Start("title");
		// Rank A on stage 1 offers EX but rank B on stage 2 does not, so up on stage 2 leaves the
		// text at STAGE 2.
		Play("20", "right", "20", "up", "");
		Assert.Equal("← STAGE 2 →", Shown("text"));
		Play("20", "left", "");
		Assert.Equal("← STAGE 1 EX →", Shown("text"));
		Play("20", "z", "130");
		Assert.Equal("Stage_1S", Application.loadedLevelName);
	}

	[Fact]
	public void AxesPushTheBodyOnlyAfterTheFirstMoment() {
		Program.Start("Stage_1");
		// Eight frames is about 0.13 s.
		Play("8 right");
		Assert.Equal(0, At("body").x);
		Play("30 right", "30 up");
		Assert.True(At("body").x > 0);
		Assert.True(At("body").y > 0);
	}

	[Fact]
	public void TitleBodyNeverPauses() {
		Program.Start("title");
		Play("pouse");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void HandHoldsABarWhileItsKeyIsHeld() {
		Program.Start("Stage_1");
		SpringJoint2D joint = Find<SpringJoint2D>("bar");
		Play("touch hand_x bar");
		Assert.Same(Find<Rigidbody2D>("bar"), joint.connectedBody);
		Play("z", "touch hand_z bar");
		Assert.Same(Find<Rigidbody2D>("hand_z"), joint.connectedBody);
		Assert.Contains("play se4", heard.ToString());
		Play("");
		Assert.Same(Find<Rigidbody2D>("bar"), joint.connectedBody);
	}

	[Fact]
	public void TakingASecondBarLetsTheFirstGo() {
		Program.Start("Stage_1");
		GameObject bar = GameObject.Find("bar");
		// MemberwiseClone gives the clone's SpringJoint2D a connectedBody that still points at the
		// first bar's Rigidbody2D. The clone is named bar(Clone), which touch can use.
		GameObject second = (GameObject)GameObject.Instantiate(bar, Vector3.zero, Quaternion.identity);
		Play("z", "touch hand_z bar", "z", "touch hand_z bar(Clone)");
		Assert.Same(bar.rigidbody2D, bar.GetComponent<SpringJoint2D>().connectedBody);
		Assert.Same(Find<Rigidbody2D>("hand_z"), second.GetComponent<SpringJoint2D>().connectedBody);
	}

	[Fact]
	public void CheckpointMovesTheWarpOnAndLeavesItsMessage() {
		Program.Start("Stage_1");
		Play("touch foot checkpoint");
		Assert.Equal(1, Find<warp>("warp").w);
		Assert.Contains("play voice0", heard.ToString());
		// The checkpoint sits at world x 10 as a child of the warp, and the message appears there.
		Assert.Equal(10, At("mes(Clone)").x);
		Assert.Null(GameObject.Find("checkpoint"));
	}

	[Fact]
	public void WarpPutsTheBodyAboveItsPointAndRenewsOwnRifts() {
		Program.Start("Stage_1");
		Play("touch foot checkpoint", "2");
		GameObject rift = GameObject.Find("rift(Clone)");
		Play("touch body warp");
		Assert.Equal(10, At("body").x);
		Assert.Equal(1.4, At("body").y, 3);
		Assert.Contains("play se0", heard.ToString());
		// A destroyed object converts to false under the stub's null rule, so this checks that the
		// old rift is gone.
		Assert.False(rift);
		Play("");
		Assert.NotNull(GameObject.Find("rift(Clone)"));
	}

	[Fact]
	public void HazardsDriftTurnAndExpireUnlessRimitIsZero() {
		Program.Start("Stage_1");
		Play("10", "touch foot checkpoint");
		GameObject rift = GameObject.Find("rift(Clone)");
		Assert.Equal(-4.55, rift.transform.position.x, 3);
		Assert.Equal(10, GameObject.Find("merrygoround").transform.rotation.eulerAngles.z);
		// With rimit 0 this message survives the next 180 frames (3 s), while the rift, whose
		// prefab rimit is 3, does not.
		Find<destroy>("mes(Clone)").rimit = 0;
		Play("180");
		Assert.False(rift);
		Assert.NotNull(GameObject.Find("mes(Clone)"));
	}

	[Fact]
	public void SpawnerMakesARiftEveryFSecondsOrOneAtATimeInOwnMode() {
		Program.Start("Stage_1");
		Play("150");
		// In own mode 150 frames (2.5 s) leave a single rift; with own off, the same time leaves
		// two.
		Assert.Single(GameObject.FindObjectsOfType(typeof(auto_move)));
		Program.Start("Stage_1");
		Find<rift_spawn>("rift_spawn").own = false;
		Play("150");
		Assert.Equal(2, GameObject.FindObjectsOfType(typeof(auto_move)).Length);
	}

	[Fact]
	public void TimerShowsTheRunAndTheRecordWithAndWithoutMinutes() {
		PlayerPrefs.SetFloat("highscore_Stage_1", 75.34f);
		Program.Start("Stage_1");
		// Sixty frames make one second, shown as 1, while the saved 75.34 s is shown as 1:15.3.
		Play("60");
		Assert.Equal("1", Shown("time_now"));
		Assert.Equal("1:15.3", Shown("time_high"));
	}

	[Fact]
	public void GoalFreezesTimeRanksSavesAndGoesToTheNextStage() {
		Program.Start("Stage_1");
		Play("60", "touch foot goal");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("1", Shown("time_t"));
		Assert.Equal("S", Shown("rank_t"));
		// The 6000 default would make this fail if nothing were saved; the one-second run is what
		// was stored.
		Assert.Equal(1, PlayerPrefs.GetFloat("highscore_Stage_1", 6000), 3);
		Assert.Equal("S", PlayerPrefs.GetString("highrank_Stage_1", "F"));
		// A z press two frames after the goal is too soon; after 30 more frames, z loads Stage_2.
		Play("z", "2");
		Assert.Equal("Stage_1", Application.loadedLevelName);
		Play("30", "z");
		Assert.Equal("Stage_2", Application.loadedLevelName);
	}

	[Fact]
	public void LastStageIgnoresZButXRetries() {
		Program.Start("Stage_5");
		// Stage_5 is marked last, so z after the goal leaves time frozen.
		Play("touch foot goal", "40", "z", "");
		Assert.Equal(0, Time.timeScale);
		Play("x");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("time_t"));
	}

	[Fact]
	public void MessageTypesItsFirstLineWithVoices() {
		Program.Start("title");
		Play("60");
		Assert.Equal("Hold on tight", Shown("message"));
		Assert.Matches("play voice1[89]", heard.ToString());
	}

	[Fact]
	public void CameraKeepsTheBodyLowInTheView() {
		Program.Start("Stage_1");
		// The stub camera's orthographicSize is 5, so a camera at y 6 puts the body at y 4 in
		// viewport height (4 − 6) / 10 + 0.5 = 0.3.
		GameObject.Find("body").transform.position = new Vector3(3, 4, 0);
		Play("120");
		Assert.Equal(3, At("Main Camera").x, 1);
		Assert.Equal(6, At("Main Camera").y, 1);
	}

	[Fact]
	public void CameraXxAndYyPinTheOtherAxisAtZero() {
		Program.Start("Stage_1");
		FollowingCameraScript follow = Find<FollowingCameraScript>("Main Camera");
		GameObject.Find("body").transform.position = new Vector3(3, 4, 0);
		follow.xx = true;
		Play("120");
		Assert.Equal(0, At("Main Camera").y, 1);
		// At x 8.33 the body at x 3 has viewport x (3 − 8.33) / (2 × 5 × 16/9) + 0.5 ≈ 0.2.
		Assert.Equal(8.33, At("Main Camera").x, 1);
		follow.xx = false;
		follow.yy = true;
		Play("120");
		Assert.Equal(0, At("Main Camera").x, 1);
		Assert.Equal(6, At("Main Camera").y, 1);
	}

	[Fact]
	public void FpsSetsTheFrameRateAndPlaysOrMutesTheMusic() {
		Program.Start("Stage_1");
		Play("");
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Contains("play bgm1", heard.ToString());
		// This is a second FPS on the camera, with mute set before its first frame.
		GameObject.Find("Main Camera").AddComponent<FPS>().mute = true;
		Play("");
		Assert.Contains("stop bgm1", heard.ToString());
	}
}
