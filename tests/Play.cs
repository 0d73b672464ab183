using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays a scene of the example host from its input lines and keeps what it prints.
/// </summary>
public abstract class Play {
	protected readonly StringWriter output = new StringWriter();

	protected Play(int scene) {
		Scenes.List();
		Engine.running = true;
		Console.SetOut(output);
		Engine.Load(scene);
	}

	protected static void Lines(params string[] lines) {
		foreach (string line in lines) Program.Play(line);
	}

	protected static T Find<T>() where T : Component {
		return UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault();
	}

	protected int Score {
		get { return int.Parse(output.ToString().Split('\n').Last(l => l.StartsWith("[Points]")).Substring(17)); }
	}

	protected static void Press(Call call) {
		Lines("0.1 " + call.p1 + " " + call.p2, "0.02");
	}

	/// <summary>Waits for a call that rings unconnected, 20 s at most.</summary>
	protected static Call NextCall() {
		for (int i = 0; i < 1000 && Ringing() == null; i++) Lines("0.02");
		return Ringing();
	}

	static Call Ringing() {
		return UnityEngine.Object.FindObjectsOfType<Call>().FirstOrDefault(c => !c.isConnected());
	}

	protected void EndTutorial() {
		Lines("20");
		TutorialCall tutorial = Find<TutorialCall>();
		Press(tutorial);
		Lines("20");
		Press(tutorial);
	}
}
