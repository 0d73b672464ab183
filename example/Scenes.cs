using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the Start and Main scenes in code, as the scenes hold them, with the game's components
/// wired through their public fields. Art is blank placeholder sprites.
/// </summary>
public static class Scenes {
	public static void List() {
		Engine.scenes.Clear();
		Engine.scenes.Add(new KeyValuePair<string, System.Action>("Start", BuildStart));
		Engine.scenes.Add(new KeyValuePair<string, System.Action>("Main", BuildMain));
	}

	/// <summary>The Start scene's buttons: "start" or "quit".</summary>
	public static void Click(string button) {
		GameObject menu = Object.FindObjectsOfType<StartMenu>()[0].gameObject;
		if (button == "start") {
			menu.GetComponent<MenuMusic>().StartButtonAudio();
			menu.GetComponent<StartMenu>().StartGame();
		} else if (button == "quit") {
			menu.GetComponent<StartMenu>().QuitGame();
		}
	}

	static void BuildStart() {
		GameObject menu = new GameObject("Menu");
		StartMenu start = menu.AddComponent<StartMenu>();
		MenuMusic music = menu.AddComponent<MenuMusic>();
		music.menuMusicEvent = "event:/Music/Menu";
		music.menuSquawkEvent = "event:/Birds/Squawk";

		start.birds = new BackgroundBird[3];
		for (int i = 0; i < start.birds.Length; i++) {
			BackgroundBird bird = new GameObject("BackgroundBird", typeof(SpriteRenderer)).AddComponent<BackgroundBird>();
			bird.noFlap = new Sprite("noFlap");
			bird.wingsUp = new Sprite("wingsUp");
			bird.wingsDown = new Sprite("wingsDown");
			bird.speed = 4;
			bird.gravity = 2;
			bird.flapStrength = 1;
			bird.tiltScale = 0.1f;
			bird.transform.position = new Vector3(4 * i - 4, 2 * i - 3, -2);
			// The middle bird flies left.
			bird.transform.localScale = new Vector3(i == 1 ? -0.2f : 0.2f, 0.2f, 0.2f);
			start.birds[i] = bird;
		}
		start.startCable = Cable("StartCable", -2);
		start.endCable = Cable("EndCable", -4);
	}

	/// <summary>An inactive cable from the plug at x -5 to the one at x 5.</summary>
	static CableRenderer Cable(string name, float y) {
		CableRenderer cable = new GameObject(name, typeof(LineRenderer)).AddComponent<CableRenderer>();
		cable.cablePatchIn = "event:/Cables/PatchIn";
		cable.start = new GameObject(name + " start");
		cable.start.transform.position = new Vector3(-5, y, 0);
		cable.end = new GameObject(name + " end");
		cable.end.transform.position = new Vector3(5, y, 0);
		cable.gameObject.SetActive(false);
		return cable;
	}

	static void BuildMain() {
		GameObject board = new GameObject("Board", typeof(KeyPairManager));
		MakeCall makeCall = board.AddComponent<MakeCall>();
		WoodPecker woodPecker = board.AddComponent<WoodPecker>();
		ActivateNewSwitch newSwitch = board.AddComponent<ActivateNewSwitch>();

		SetKeys setKeys = new GameObject("Keys").AddComponent<SetKeys>();
		setKeys.Keys = new Sprite[36];
		for (int i = 0; i < 36; i++) {
			setKeys.Keys[i] = new Sprite("0123456789abcdefghijklmnopqrstuvwxyz".Substring(i, 1));
		}

		// Six switches on the board and two more for ActivateNewSwitch.
		string codes = "asdfghjk";
		makeCall.allSwitches = new Switch[codes.Length];
		newSwitch.inactiveSwitches = new GameObject[2];
		for (int i = 0; i < codes.Length; i++) {
			Switch s = new GameObject("Switch " + codes[i]).AddComponent<Switch>();
			s.transform.position = new Vector3(2 * i - 7, -3, 0);
			s.text = new GameObject("Key", typeof(SpriteRenderer));
			s.text.transform.parent = s.transform;
			s.SetSwitchCode(codes[i], setKeys.GetKey(codes[i]));
			makeCall.allSwitches[i] = s;
			if (i >= 6) {
				s.gameObject.SetActive(false);
				newSwitch.inactiveSwitches[i - 6] = s.gameObject;
			}
		}

		// Each bird's position is its perch's first grandchild; only the first sits at x <= 0, y <= 2.
		makeCall.birds = new GameObject("Birds");
		float[] x = {-3, 3, -4, 4};
		float[] y = {1, 4, 4, 0};
		for (int i = 0; i < x.Length; i++) {
			GameObject perch = new GameObject("Perch");
			perch.transform.parent = makeCall.birds.transform;
			GameObject bird = new GameObject("Bird", typeof(SpriteRenderer), typeof(SwapSprite), typeof(FlapTrigger), typeof(BirdSounds));
			bird.transform.parent = perch.transform;
			bird.GetComponent<SwapSprite>().Sprites = new Sprite[] {new Sprite("robin"), new Sprite("crow")};
			FlapTrigger flap = bird.GetComponent<FlapTrigger>();
			flap.flapSound = "event:/Birds/Flap";
			ClipEvent flapClip = bird.AddComponent<ClipEvent>();
			flapClip.length = 6 + i;
			flapClip.onEvent = () => flap.isFlapping = true;
			GameObject point = new GameObject("Position");
			point.transform.parent = bird.transform;
			point.transform.position = new Vector3(x[i], y[i], 0);
		}

		GameObject cable = new GameObject("Cable", typeof(LineRenderer), typeof(CableRenderer));
		cable.GetComponent<CableRenderer>().cablePatchIn = "event:/Cables/PatchIn";
		Engine.Asset(cable);
		makeCall.CallPrefab = Bubble<Call>("Call", cable);
		makeCall.TutorialCallPrefab = Bubble<TutorialCall>("TutorialCall", cable);
		TutorialCall tutorial = makeCall.TutorialCallPrefab.GetComponent<TutorialCall>();
		tutorial.defaultBubble = new Sprite("bubble");
		tutorial.stages = new Sprite[11];
		for (int i = 0; i < tutorial.stages.Length; i++) {
			tutorial.stages[i] = new Sprite("stage " + i);
		}

		ScoreManager score = new GameObject("Points", typeof(Text)).AddComponent<ScoreManager>();
		score.maxText = new GameObject("High", typeof(Text)).GetComponent<Text>();
		score.GameOver = new GameObject("GameOver", typeof(Text)).GetComponent<Text>();
		score.GameOver.gameObject.SetActive(false);
		makeCall.score = score;

		woodPecker.Woodpeckers = new GameObject[3];
		for (int i = 0; i < woodPecker.Woodpeckers.Length; i++) {
			woodPecker.Woodpeckers[i] = new GameObject("Woodpecker", typeof(SpriteRenderer));
			PeckSoundScript peck = woodPecker.Woodpeckers[i].AddComponent<PeckSoundScript>();
			peck.peckSoundEvent = "event:/Birds/Peck";
			ClipEvent peckClip = woodPecker.Woodpeckers[i].AddComponent<ClipEvent>();
			peckClip.length = 3;
			peckClip.onEvent = peck.PeckSound;
			woodPecker.Woodpeckers[i].SetActive(false);
		}

		new GameObject("Title", typeof(ToTitle));
		LevelSelect levels = new GameObject("Levels").AddComponent<LevelSelect>();
		levels.Levels = new GameObject[] {new GameObject("Level 1"), new GameObject("Level 2")};
		foreach (GameObject level in levels.Levels) level.SetActive(false);
	}

	/// <summary>A call prefab: the bubble with the script on the root and its Text in child 0.</summary>
	static GameObject Bubble<T>(string name, GameObject cable) where T : Call {
		GameObject bubble = new GameObject(name, typeof(SpriteRenderer));
		T call = bubble.AddComponent<T>();
		call.CablePrefab = cable;
		call.cablePatchOut = "event:/Cables/PatchOut";
		call.birdRingEvent = "event:/Birds/Ring";
		call.inCallEvent = "event:/Birds/InCall";
		new GameObject("Text", typeof(Text)).transform.parent = bubble.transform;
		Engine.Asset(bubble);
		return bubble;
	}
}

/// <summary>
/// Stands in for a looping animation clip of the scene: its event fires once each loop, as Unity's
/// Animator fires the flap and peck events.
/// </summary>
public class ClipEvent : MonoBehaviour {
	public float length = 1;
	public System.Action onEvent;
	private float timer = 0;

	void Update() {
		timer += Time.deltaTime;
		if (timer >= length) {
			timer = 0;
			onEvent();
		}
	}
}
