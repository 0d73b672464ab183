/*
 * Runs the switchboard each frame. It spawns calls on free switches, removes calls whose wait ran
 * out and ends the game after enough failures. It then reads the newest key pair from the
 * KeyPairManager on the same object and uses it to connect or end the matching call. The switches
 * set holds only free switches: a new call takes two out, and they come back when that call fails
 * or is ended. During the tutorial, one TutorialCall is kept alive with no spawn timer, and
 * finishing it starts the woodpeckers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

public class MakeCall : MonoBehaviour {
	/// <summary>
	/// Failures counted here include timed-out calls and spawn attempts that found fewer than two
	/// free switches.
	/// </summary>
	private const int maxFails = 8;
	private List<Call> calls;
	public GameObject birds;
	public ScoreManager score;
	public GameObject CallPrefab;

	public GameObject TutorialCallPrefab;

	public Switch[] allSwitches;

	private HashSet<Switch> switches;

	private int fails = 0;

	private float callTimer = 0;
	/// <summary>
	/// Seconds between spawns. Each connection outside the tutorial cuts this and failTime by 10%,
	/// for example 5, then 4.5, then 4.05.
	/// </summary>
	private float callTimerReset = 5;
	public float failTime = 4;

	public bool inTutorial = true;

	// Use this for initialization
	void Start () {
		this.switches = new HashSet<Switch>();
		foreach (Switch s in allSwitches) {
			// Inactive switches stay out of the free set until AddSwitch adds them.
			if (s.gameObject.activeSelf) this.switches.Add(s);
		}
		this.calls = new List<Call>();
	}

	public void AddSwitch(GameObject newSwitch) {
		this.switches.Add(newSwitch.GetComponent<Switch>());
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.Escape)) {
			SceneManager.LoadScene("Start");
		}

		if (inTutorial) {
			if(this.calls.Count == 0) {
				Switch[] openSwitches = FindOpenSwitches();
				// The int overload leaves out the max, so this gives 3 or 4 seconds; TutorialCall
				// replaces it with its own time.
				float newCallTime = UnityEngine.Random.Range(3, 5);
				Call newCall = Instantiate(TutorialCallPrefab).GetComponent<TutorialCall>();
				this.calls.Add(newCall);
				newCall.Setup(openSwitches[0], openSwitches[1], newCallTime, this.failTime, birds, false);
				Debug.Log("incoming call " + newCall);
				this.switches.Remove(openSwitches[0]);
				this.switches.Remove(openSwitches[1]);
				newCall.StartCall();
			}
		} else {
			// spawn some number of new calls
			callTimer += Time.deltaTime;
			if(callTimer > callTimerReset)
			{
				callTimer = 0;
				Switch[] openSwitches = FindOpenSwitches();
				// Null means fewer than two switches were free, and that counts as a failure.
				if (openSwitches != null) {
					float newCallTime = UnityEngine.Random.Range(3, 5);
					Call newCall = Instantiate(CallPrefab).GetComponent<Call>();
					this.calls.Add(newCall);
					newCall.Setup(openSwitches[0], openSwitches[1], newCallTime, this.failTime, birds, false);
					Debug.Log("incoming call " + newCall);
					this.switches.Remove(openSwitches[0]);
					this.switches.Remove(openSwitches[1]);
					newCall.StartCall();
				} else {
					// no switches for you!
					score.AllSwitchesFull();
					fails++;
				}
			}
		}


		// check for failed calls
		for (int i=calls.Count-1; i>=0; i--) {
			Call c = calls[i];

			if (c.didFail()) {
				Debug.Log("Cleaned up failed call " + c);
				fails++;
				Debug.Log("failures: " + fails);
				score.OutOfTime();
				this.calls.Remove(c);
				this.switches.Add(c.Switch1);
				this.switches.Add(c.Switch2);
				c.SelfDestruct();
			}
		}

		if (fails >= maxFails) GameEnd();

		KeyPairManager kpm = this.GetComponent<KeyPairManager>();
		List<char> newCombo = kpm.NewestCombo();

		if (newCombo == null) {
			// nothing changed, so return.
			return;
		} else {
			// Holding more than two keys at once is rejected outright.
			if (newCombo.Count > 2) {
				Debug.Log("Invalid key combo " + newCombo[0] + newCombo[1] + newCombo[2]);
				score.InvalidKey();
				return;
			}

			Call matchedCall = null;

			foreach (Call c in calls) {
				if (c.MatchesCombo(newCombo[0], newCombo[1])) {
					matchedCall = c;
					break;
				}
			}

			if (matchedCall == null) {
				Debug.Log("No call matching key combo " + newCombo[0] + newCombo[1]);
				score.InvalidKey();
			} else {
				if (matchedCall.isConnected()) {
					if (!matchedCall.isDone()) {
						Debug.Log("Disconnected unfinished call " + matchedCall);
						// In the tutorial, an early disconnect is ignored and the call stays in
						// place.
						if (inTutorial) return;

						score.DisconnectedEarly(matchedCall.Progress());
					}
					this.calls.Remove(matchedCall);
					// A switch stored in cleanedUp is not given back to the free set.
					if (matchedCall.cleanedUp != matchedCall.Switch1) {
						Debug.Log("Cleaned up switch1 for " + matchedCall);
						this.switches.Add(matchedCall.Switch1);
					}
					if (matchedCall.cleanedUp != matchedCall.Switch2) {
						Debug.Log("Cleaned up switch2 for " + matchedCall);
						this.switches.Add(matchedCall.Switch2);
					}

					if (this.inTutorial) {
						this.inTutorial = false;
						WoodPecker wp = this.GetComponent<WoodPecker>();
						wp.StartPeckers();
					}

					matchedCall.SelfDestruct();
				} else {
					// connect the call, provided the players are free
					if (matchedCall.Switch1.isPlugged || matchedCall.Switch2.isPlugged){
						Debug.Log("Can't connect because plugs are still full " + matchedCall);
						score.InvalidKey();
					} else {
						Debug.Log("Successfully connected " + matchedCall);
						matchedCall.ConnectCall();
						if (inTutorial) {
							score.TutorialConnect();
						} else {
							score.ConnectCall(matchedCall.PercRemaining());
							IncreaseDifficulty();
						}
					}
				}
			}
		}
	}

	private void IncreaseDifficulty() {
		this.callTimerReset *= 0.9f;
		this.failTime *= 0.9f;
	}

	private Switch[] FindOpenSwitches() {
		if (this.switches.Count < 2) return null;

		// A HashSet has no index, so the set is walked up to the drawn position.
		int rng = UnityEngine.Random.Range(0, this.switches.Count);
		Debug.Log(rng);
		Switch s1 = null;
		Switch s2 = null;

		int i = 0;
		foreach (Switch s in this.switches) {
			if (i++ == rng) {
				s1 = s;
				break;
			}
		}
		// Removing the first pick before the second draw keeps the two switches distinct.
		this.switches.Remove(s1);
		i = 0;
		rng = UnityEngine.Random.Range(0, this.switches.Count);
		foreach (Switch s in this.switches) {
			if (i++ == rng) {
				s2 = s;
				break;
			}
		}
		this.switches.Remove(s2);
		return new Switch[2] {s1, s2};
	}

	private void GameEnd() {
		this.score.GameEnd();
		gameObject.SetActive(false);
	}

}
