/*
 * Each time isFlapping is set to true, the next Update plays the flap sound once at the object's
 * position and clears the flag.
 */
using UnityEngine;

public class FlapTrigger : MonoBehaviour
{
	[FMODUnity.EventRef]
	public string flapSound;

	public bool isFlapping = false;

	void Update()
	{
		if (this.isFlapping)
		{
			FMODUnity.RuntimeManager.PlayOneShot(this.flapSound, gameObject.transform.position);
			this.isFlapping = false;
		}
	}
}
