/*
 * Once StartPeckers is called, turns on the next woodpecker in array order every woodPeckerReset
 * seconds until all are active. The timer also runs before that, so a timer already past 10 s
 * turns one on in the first frame after starting.
 */
using UnityEngine;

public class WoodPecker : MonoBehaviour {
	public GameObject[] Woodpeckers;

	public int nextPecker = 0;
	public float woodPeckerTimer = 0;
	public float woodPeckerReset = 10;
	
	bool startPeckers = false;

	// Update is called once per frame
	void Update () {
		// woodpecker spawner
		woodPeckerTimer += Time.deltaTime;
		if(woodPeckerTimer >= woodPeckerReset && startPeckers)
		{
			woodPeckerTimer = 0;
			ActivateNextPecker();
		}
	}

	public void StartPeckers() {
		this.startPeckers = true;
	}

	void ActivateNextPecker() {
		if (this.nextPecker < this.Woodpeckers.Length)
		{
			this.Woodpeckers[this.nextPecker++].SetActive(true);
		}
	}
}
