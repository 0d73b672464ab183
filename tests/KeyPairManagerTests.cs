using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class KeyPairManagerTests {
	readonly KeyPairManager keys = new GameObject("keys").AddComponent<KeyPairManager>();

	string Hold(params string[] held) {
		Engine.Frame(0.02f, held);
		List<char> combo = keys.NewestCombo();
		return combo == null ? null : new string(combo.ToArray());
	}

	[Fact]
	public void APairComesOnceWhenAllItsKeysAreReleased() {
		Assert.Null(Hold("k"));
		Assert.Null(Hold("k", "3"));
		Assert.Null(Hold("3"));
		Assert.Equal("k3", Hold());
		Assert.Null(Hold());
	}

	[Fact]
	public void OneKeyGivesNothingAndThreeComeAsThree() {
		Assert.Null(Hold("a"));
		Assert.Null(Hold());
		Assert.Null(Hold("x", "b"));
		Assert.Null(Hold("x", "b", "7"));
		Assert.Equal("bx7", Hold());
	}
}
