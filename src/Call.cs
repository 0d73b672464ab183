/*
 * A call between two switches, shown as a speech bubble beside a randomly chosen bird. MakeCall
 * creates it, then calls Setup and StartCall. Until ConnectCall runs, Update drains failTime;
 * after that it drains callTime while a cable is drawn between the switches. ConnectCall marks
 * both switches plugged, and SelfDestruct unplugs them, removes the cable and destroys the call.
 */
using UnityEngine;
using FMODUnity;
using UnityEngine.UI;

public class Call : MonoBehaviour {
	/// <summary>
	/// Full durations are kept so Progress and PercRemaining can work out ratios of time used or
	/// left.
	/// </summary>
	private float startingCallTime = 0;
	private float startingFailTime = 0;

	public Switch Switch1;
	public Switch Switch2;
	public float callTime;
	public float failTime;

	public GameObject CablePrefab;

	private bool connected = false;

	private CableRenderer myCable = null;

	public string p1;
	public string p2;

	public bool callStarted = false;

	public Switch cleanedUp = null;

	[FMODUnity.EventRef]
	public string cablePatchOut;	

	[FMODUnity.EventRef]
	public string birdRingEvent;
	private FMOD.Studio.EventInstance birdRing;
	private int birdSelected;
	
	[FMODUnity.EventRef]
	public string inCallEvent;

	public virtual void Setup(Switch switch1, Switch switch2, float callTime, float failTime, GameObject birds, bool tut) {
		this.Switch1 = switch1;
		this.Switch2 = switch2;
		this.p1 = Switch1.prompt;
		this.p2 = Switch2.prompt;
		SetTextSize(30);
		SetText(p1.ToUpper() + "↔" + p2.ToUpper());
		this.callTime = callTime;
		this.startingCallTime = callTime;
		this.startingFailTime = failTime;
		this.failTime = failTime;

		this.birdRing = FMODUnity.RuntimeManager.CreateInstance (this.birdRingEvent);
		int len = birds.transform.childCount;
		this.birdSelected = UnityEngine.Random.Range(0, len);
		Transform bird = birds.transform.GetChild(this.birdSelected).GetChild(0).GetChild(0);
		// In the tutorial, birds are drawn again until one sits at x <= 0 and y <= 2.
		while (tut && (bird.position.x > 0 || bird.position.y > 2)) {
			this.birdSelected = UnityEngine.Random.Range(0, len);
			bird = birds.transform.GetChild(this.birdSelected).GetChild(0).GetChild(0);
		}
		// The bubble moves one unit toward the other side of x = 0 and y = 2. For example, a bird
		// at (3, 4) gets its bubble at (2, 3), and the sprite is flipped on both axes to match.
		transform.position = bird.position + new Vector3((bird.position.x > 0 ? -1 : 1), bird.position.y > 2 ? -1 : 1, 0);
		GetComponentInChildren<SpriteRenderer>().flipX = bird.position.x > 0;
		GetComponentInChildren<SpriteRenderer>().flipY = bird.position.y > 2;
		Debug.Log("bird" + this.birdSelected);
		this.birdRing.setParameterValue("bird_number", this.birdSelected);
		this.birdRing.set3DAttributes (FMODUnity.RuntimeUtils.To3DAttributes (this.gameObject));
		this.birdRing.start ();
		// Releasing straight after start lets the one-off ring play to its end and then be freed,
		// so the handle is not used again.
		this.birdRing.release ();


	}

	protected void SetText(string str) {
		GetComponentInChildren<Text>().text = str;
	}

	protected void SetTextSize(int size) {
		GetComponentInChildren<Text>().fontSize = size;
	}

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		if (this.callStarted) {
			// Only one timer runs at a time: failTime while the call waits, and callTime once it
			// is connected.
			if (this.connected) {
				this.DrawCable();
				this.callTime -= Time.deltaTime;
				// For example, a startingCallTime of 4 with a callTime of 1 gives a progress of
				// 0.75.
				myCable.progress = Progress();
			} else {
				this.failTime -= Time.deltaTime;
			}
		}
	}

	public bool isDone() {
		return this.callTime <= 0;
	}

	public virtual bool didFail() {
		return this.failTime <= 0;
	}

	public bool isConnected() {
		return this.connected;
	}

	public void SelfDestruct() {
		if (Switch1 != null) Switch1.isPlugged = false;
		if (Switch2 != null) Switch2.isPlugged = false;
		if (myCable != null) {
			// A cable exists only after the call was connected and updated, so the patch-out sound
			// plays only in that case.
			FMODUnity.RuntimeManager.PlayOneShot (this.cablePatchOut, transform.position);
			Destroy(myCable.gameObject);
		}
		Destroy(this.gameObject);
	}

	public void StartCall() {
		this.callStarted = true;
	}

	public virtual void ConnectCall() {
		connected = true;
		Switch1.isPlugged = true;
		Switch2.isPlugged = true;
		// Hides the bubble and its first child while the call is connected.
		this.GetComponentInChildren<SpriteRenderer> ().enabled = false;
		this.transform.GetChild (0).gameObject.SetActive (false);
	}

	private void DrawCable() {
		// Unity's bool check on myCable also treats a destroyed cable as missing; otherwise the
		// cable is made only once.
		if (myCable) {
			return;
		}

		myCable = Instantiate(CablePrefab).GetComponent<CableRenderer>();
		myCable.SetStartAndEnd(Switch1.gameObject, Switch2.gameObject);
	}

	public bool MatchesCombo(char k1, char k2) {
		string s1 = "" + k1;
		string s2 = "" + k2;
		// Key order does not matter: prompts "a" and "b" match both ('a', 'b') and ('b', 'a').
		return (this.p1 == s1 && this.p2 == s2) || (this.p1 == s2 && this.p2 == s1);
	}

	public override string ToString() {
		return p1 + p2;
	}

	public float Progress() {
		return 1f - this.callTime / this.startingCallTime; 
	}

	/// <summary>
	/// Share of wait time remaining, e.g. 1 of 4 seconds gone gives 0.75.
	/// </summary>
	public float PercRemaining() {
		return this.failTime / this.startingFailTime;
	}
}
