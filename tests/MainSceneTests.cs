using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainSceneTests : Play {
	public MainSceneTests() : base(1) {
	}

	static string Keys(Call call) {
		return call.p1.ToUpper() + "↔" + call.p2.ToUpper();
	}

	[Fact]
	public void TutorialWaitsForItsCallThenStartsTheWoodpeckers() {
		Lines("0.02");
		TutorialCall tutorial = Find<TutorialCall>();
		// Next to the one bird at x <= 0 and y <= 2, (-3, 1).
		Assert.Equal(-2, tutorial.transform.position.x);
		Assert.Equal(2, tutorial.transform.position.y);
		Lines("20");
		Assert.Equal(Keys(tutorial), tutorial.GetComponentInChildren<Text>().text);

		Press(tutorial);
		Assert.Equal(100, Score);
		Lines("4");
		Assert.Equal("stage 6", tutorial.GetComponent<SpriteRenderer>().sprite.name);
		Press(tutorial);
		Assert.True(tutorial);
		Assert.Equal(100, Score);

		Lines("16");
		Press(tutorial);
		Assert.False(tutorial);
		Assert.Contains("Sound played: event:/Cables/PatchOut", output.ToString());
		GameObject[] woodpeckers = Find<WoodPecker>().Woodpeckers;
		Assert.True(woodpeckers[0].activeSelf);
		Assert.False(woodpeckers[1].activeSelf);
		Lines("10");
		Assert.True(woodpeckers[1].activeSelf);
		Assert.Contains("Sound played: event:/Birds/Peck", output.ToString());

		Lines("0.1 escape");
		Assert.EndsWith("Scene loaded: Start\nSound started: event:/Music/Menu\n", output.ToString());
	}

	[Fact]
	public void ConnectedCallsDrawTheirCableAndScore() {
		EndTutorial();
		Call call = NextCall();
		Assert.Equal(Keys(call), call.GetComponentInChildren<Text>().text);
		Assert.Contains("Sound started: event:/Birds/Ring bird_number=", output.ToString());

		// 100 plus up to 100 for the wait time left.
		Press(call);
		Assert.InRange(Score, 290, 300);
		Assert.Equal(3.6f, Find<MakeCall>().failTime, 3);

		Lines("1.5");
		CableRenderer cable = Find<CableRenderer>();
		LineRenderer line = cable.GetComponent<LineRenderer>();
		Assert.Equal(100, line.positionCount);
		Assert.Equal(call.Switch1.transform.position.x, line.GetPosition(0).x);
		Assert.Equal(call.Switch2.transform.position.x, line.GetPosition(99).x, 3);
		Assert.True(line.GetPosition(50).y < -4);
		LineRenderer progress = cable.transform.GetChild(0).GetComponent<LineRenderer>();
		Assert.Equal((int)(100 * call.Progress()), progress.positionCount);
		Assert.InRange(progress.positionCount, 30, 60);

		// Hung up when done: no cost, and the switches are free again.
		Lines("3");
		int score = Score;
		Press(call);
		Assert.False(call);
		Assert.False(cable);
		Assert.False(call.Switch1.isPlugged);
		Assert.Equal(score, Score);

		// Hung up early: 100 less 50 x progress.
		call = NextCall();
		Press(call);
		score = Score;
		Press(call);
		Assert.InRange(Score - score, -100, -95);
	}

	[Fact]
	public void MistakesCostTen() {
		EndTutorial();
		Lines("0.1 j k", "0.02");
		Assert.Equal(90, Score);
		Lines("0.1 a s d", "0.02");
		Assert.Equal(80, Score);

		Call call = NextCall();
		call.Switch1.isPlugged = true;
		Press(call);
		Assert.Equal(70, Score);
		Assert.False(call.isConnected());
	}

	[Fact]
	public void MissedCallsEndTheGame() {
		EndTutorial();
		Call call = NextCall();
		Lines("4.1");
		Assert.False(call);
		Assert.Equal(75, Score);

		Lines("40");
		Assert.Contains("[GameOver] You missed too many calls!\nScore: 100", output.ToString());
		Assert.Null(Find<MakeCall>());
		Assert.Null(Find<ScoreManager>());

		Lines("0.1 escape");
		Assert.NotNull(Find<StartMenu>());
	}

	[Fact]
	public void NewSwitchesTakeCallsUntilTheBoardIsFull() {
		Lines("createNew", "0.02", "createNew", "0.02");
		Assert.All(Find<ActivateNewSwitch>().inactiveSwitches, s => Assert.True(s.activeSelf));

		EndTutorial();
		for (int i = 0; i < 4; i++) Press(NextCall());
		Assert.All(Find<MakeCall>().allSwitches, s => Assert.True(s.isPlugged));
		int score = Score;
		Lines("3.4");
		Assert.Equal(score - 100, Score);
	}

	[Fact]
	public void SwitchesShowTheirKeys() {
		SetKeys keys = Find<SetKeys>();
		Assert.Equal("0", keys.GetKey('0').name);
		Assert.Equal("z", keys.GetKey('z').name);
		Assert.All(Find<MakeCall>().allSwitches, s => Assert.Equal(s.prompt, s.text.GetComponent<SpriteRenderer>().sprite.name));
	}

	[Fact]
	public void LevelBirdsAndFlaps() {
		Lines("0.02");
		LevelSelect levels = Find<LevelSelect>();
		Assert.True(levels.Levels[0].activeSelf);
		Assert.False(levels.Levels[1].activeSelf);

		FlapTrigger flap = Find<FlapTrigger>();
		Assert.Contains(flap.GetComponent<SpriteRenderer>().sprite.name, new[] {"robin", "crow"});
		flap.isFlapping = true;
		Lines("0.02");
		Assert.False(flap.isFlapping);
		Assert.Contains("Sound played: event:/Birds/Flap", output.ToString());
	}
}
