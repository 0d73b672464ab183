/*
 * When the scene starts, turns on the Levels entry at index selectedLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour {
	public GameObject[] Levels;

	public int selectedLevel = 0;

	// Use this for initialization
	void Start () {
		Levels[this.selectedLevel].SetActive(true);
	}
}
