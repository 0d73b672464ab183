using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

#if UNITY_EDITOR
using UnityEditor;
#endif

public class StartMenu : MonoBehaviour {
	public BackgroundBird[] birds;

	public CableRenderer startCable;
	public CableRenderer endCable;

	public float minBirdSize = 0.1f;
	public float maxBirdSize = 0.32f;

	public float width = 11f;
	public float minHeight = -9f;
	public float maxHeight = 5f;
	
	// Update is called once per frame
	void Update () {
		// The middle of the two sizes, e.g. (0.1 + 0.32) / 2 = 0.21.
		float mid = (this.minBirdSize + this.maxBirdSize) / 2;

		for (int i = 0; i < this.birds.Length; i++) {
			// A bird past width in the way it flies turns back, with a new size, height and layer.
			if (this.birds[i].GetDirection() * this.birds [i].transform.position.x > this.width) {
				this.birds[i].SetDirection(-1 * this.birds[i].GetDirection());
				float scale = UnityEngine.Random.Range(this.minBirdSize, this.maxBirdSize);
				this.birds[i].SetScale(scale);
				// Smaller birds go on layer -2 and larger ones on -4.
				float layer = scale < mid ? -2 : -4;
				this.birds[i].SetPos(UnityEngine.Random.Range(this.minHeight, this.maxHeight), layer);
			}
		}

		if (this.startCable.isDone())
			SceneManager.LoadScene(1);

		if(this.endCable.isDone()) {
			Application.Quit();
#if UNITY_EDITOR
			UnityEditor.EditorApplication.isPlaying = false;
#endif
		}

		// Holding s and t, or e and t, starts the cable that then starts or quits the game.
		if(Input.GetKey("s") && Input.GetKey("t")) {
			this.startCable.gameObject.SetActive(true);
		}
		else if(Input.GetKey("e") && Input.GetKey("t")) {
			this.endCable.gameObject.SetActive(true);
		}
    }

	// Handler for the start button
	public void StartGame() {
		SceneManager.LoadScene("Main");
	}

	// Handler for the quit button
	public void QuitGame() {
		Application.Quit();
	}
}
