using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: lists the scenes, loads Start and plays one typed line a step.
/// </summary>
public static class Program {
	public const float FrameLength = 1f / 50;

	public static void Main() {
		Scenes.List();
		Engine.Load(0);
		string line;
		while (Engine.running && (line = Console.ReadLine()) != null) {
			Play(line);
		}
	}

	/// <summary>
	/// "SECONDS [KEY ...]" holds those keys for that much game time; "click start" or "click quit"
	/// presses a button of the Start scene; "createNew" ticks ActivateNewSwitch.createNew, as the
	/// Inspector's checkbox does.
	/// </summary>
	public static void Play(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		if (words[0] == "click") {
			Scenes.Click(words[1]);
			return;
		}
		if (words[0] == "createNew") {
			foreach (ActivateNewSwitch board in UnityEngine.Object.FindObjectsOfType<ActivateNewSwitch>()) board.createNew = true;
			return;
		}
		int frames = (int)Math.Round(float.Parse(words[0], CultureInfo.InvariantCulture) / FrameLength);
		for (int i = 0; i < frames && Engine.running; i++) {
			Engine.Frame(FrameLength, words.Skip(1));
		}
	}
}
