using UnityEngine;
using UnityEngine.SceneManagement;

public class ToTitle : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    // Escape is read every frame and goes back to the Start scene.
	    if (Input.GetKey(KeyCode.Escape)) SceneManager.LoadScene("Start");
	}
}
