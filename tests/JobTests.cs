using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job is played as the example program plays it: its scene builder and its commands.
public class JobTests {
	StringWriter heard = new StringWriter();

	public JobTests() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.targetFrameRate = 0;
		System.Console.SetOut(heard);
	}

	static void Play(params string[] lines) {
		foreach (string line in lines) Program.Run(line);
	}
	static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	static string Shown(string name) { return Find<Text>(name).text; }
	static Vector3 At(string name) { return GameObject.Find(name).transform.position; }

	[Fact]
	public void PauseFreezesTimeUntilPouseContinuesAfterTheDelay() {
		Program.Start("Stage_1");
		Play("20", "pouse");
		Assert.NotNull(GameObject.Find("pouse_menu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("play se2", heard.ToString());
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
		clock.timer = 150;
		re.enable_child();
		Assert.Equal("D", re.rank_t.text);
		clock.timer = 90;
		re.enable_child();
		Assert.Equal("C", re.rank_t.text);
		clock.timer = 350;
		re.enable_child();
		Assert.Equal("F", re.rank_t.text);
		Program.Start("title");
		Play("1");
		Assert.Equal("RECORD TIME 1:30 RANK C", Shown("text_record"));
	}
}
