/*
 * Tests the start menu scene through the Play base: each test drives it with Lines scripts, then
 * checks the logged output text, the Engine state or the menu's birds. xUnit builds a new instance
 * per test, so the constructor finds the StartMenu and runs its first line before every test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class StartSceneTests : Play {
	readonly StartMenu menu;

	public StartSceneTests() : base(0) {
		menu = Find<StartMenu>();
		Lines("0.02");
	}

	[Fact]
	public void CablesStartAndQuitTheGame() {
		Assert.Contains("Sound started: event:/Music/Menu", output.ToString());
		Lines("0.5 s t");
		Assert.True(menu.startCable.gameObject.activeSelf);
		// The main scene must not be loaded after the 0.5 line; only the following 0.6 line brings
		// it in.
		Assert.DoesNotContain("Scene loaded: Main", output.ToString());
		Lines("0.6");
		Assert.Contains("Scene loaded: Main", output.ToString());

		// Loading scene 0 again returns to the menu, so quitting can be tested in the same test.
		Engine.Load(0);
		Lines("1.2 e t");
		Assert.False(Engine.running);
	}

	[Fact]
	public void ButtonsStartAndQuitTheGame() {
		Lines("click start", "0.02");
		Assert.Contains("Sound stopped: event:/Music/Menu ALLOWFADEOUT\nSound started: event:/Birds/Squawk", output.ToString());
		Assert.Contains("Scene loaded: Main", output.ToString());

		Engine.Load(0);
		Lines("click quit");
		Assert.False(Engine.running);
	}

	[Fact]
	public void BirdsFlapAndTurnBackAtTheEdge() {
		BackgroundBird left = menu.birds[1];
		float x = left.transform.position.x;
		var sprites = new HashSet<string>();
		for (int i = 0; i < 100; i++) {
			Lines("0.02");
			sprites.Add(left.GetComponent<SpriteRenderer>().sprite.name);
		}
		// After 100 lines of 0.02, this bird must have moved left and shown all three wing
		// sprites.
		Assert.True(left.transform.position.x < x);
		Assert.InRange(left.transform.position.y, -3, 1);
		Assert.True(sprites.SetEquals(new[] {"noFlap", "wingsUp", "wingsDown"}));

		// Birds as large as the middle size go on the far layer.
		menu.minBirdSize = menu.maxBirdSize = 0.3f;
		BackgroundBird right = menu.birds[0];
		right.transform.position = new Vector3(11.5f, 0, -2);
		Lines("0.02");
		Assert.Equal(-1, right.GetDirection());
		// Scale x is the size times the direction, so 0.3 facing -1 gives -0.3.
		Assert.Equal(-0.3f, right.transform.localScale.x);
		Assert.Equal(-4, right.transform.position.z);
	}
}
