/*
 * A tutorial call that never fails and talks the player through a timed run of bubble sprites.
 * After Setup the dialog runs stages 0 to 4, stops at the call stage to show the key pair, and
 * goes on from stage 5 once the player connects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TutorialCall : Call {
	public Sprite[] stages;
	public Sprite defaultBubble;

	private int tutorialStage = 0;

	private const int callStage = 4;

	private float[] delays = {0, 5, 5, 5, 3, 0,
		3, 5, 5, 5, 5};
	private const int progressStage = 9;

	public override void Setup(Switch switch1, Switch switch2, float callTime, float failTime, GameObject birds, bool tut) {
		// The call time is 2 plus delays 5 to 9: 2 + 0 + 3 + 5 + 5 + 5 = 20 s. So the last stage
		// appears 18 s after connecting, 2 s before the call is done.
		callTime = 2;
		for (int i = 5; i <= progressStage; i++) {
			callTime += this.delays[i];
		}
		base.Setup(switch1, switch2, callTime, failTime, birds, true);
		SetText("");
		StartCoroutine(TutorialDialog());
	}

	public override bool didFail() {
		// tutorial has infinite time
		return false;
	}

	/// <summary>
	/// The base method hides the bubble, so it is shown again here for the rest of the dialog.
	/// </summary>
	public override void ConnectCall() {
		base.ConnectCall();
		this.GetComponentInChildren<SpriteRenderer>().enabled = true;
		transform.GetChild(0).gameObject.SetActive(true);
		StartCoroutine(TutorialDialog());
	}

	/// <summary>
	/// Each stage starts a fresh coroutine and ends this one; the call stage ends the dialog until
	/// ConnectCall restarts it.
	/// </summary>
	IEnumerator TutorialDialog() {
		while (this.tutorialStage < this.stages.Length) {
			// Each pass waits, shows one stage and then ends, so the while only checks the stage
			// index.
			yield return new WaitForSeconds(this.delays[tutorialStage]);

			if (tutorialStage == callStage) {
				GetComponent<SpriteRenderer>().sprite = defaultBubble;
				SetText(this.p1.ToUpper() + "↔" + this.p2.ToUpper());

				this.tutorialStage++;
				yield break;
			} else {
				SetText("");
				GetComponent<SpriteRenderer>().sprite = this.stages[this.tutorialStage];
				this.tutorialStage++;
				StartCoroutine(TutorialDialog());
				yield break;
			}
		}
	}
}
