/*
 * A plug point named by a one-character prompt, with its key sprite shown on its first child. Call
 * sets isPlugged while a connection uses it.
 */
using UnityEngine;

public class Switch : MonoBehaviour {
	public GameObject text;

	public string prompt = "";

	public bool isPlugged = false;
	
	// Use this for initialization
	void Start () {
		text = transform.GetChild(0).gameObject;
	}

	public void SetSwitchCode(char newCode, Sprite key) {
		this.prompt = "" + newCode;
		text.GetComponent<SpriteRenderer>().sprite = key;
	}
}
