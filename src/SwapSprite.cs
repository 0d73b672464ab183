/*
 * At Start, gives the object a random sprite from Sprites; any index can come up.
 */
using UnityEngine;

public class SwapSprite : MonoBehaviour {
	public Sprite[] Sprites;
	// Use this for initialization
	void Start () {
		gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[UnityEngine.Random.Range(0, Sprites.Length)];
	}
}
