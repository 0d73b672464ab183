/*
 * Start plays the menu music. StartButtonAudio fades that music out, frees it and plays the squawk
 * once, so Start must have run first. Each instance is released so FMOD frees it once it stops.
 */
using UnityEngine;
using FMODUnity;

public class MenuMusic : MonoBehaviour {
	[FMODUnity.EventRef]
	public string menuMusicEvent;
	private FMOD.Studio.EventInstance menuMusic;

	[FMODUnity.EventRef]
	public string menuSquawkEvent;
	private FMOD.Studio.EventInstance menuSquawk;
	// Use this for initialization
	void Start () {
		this.menuMusic = RuntimeManager.CreateInstance(this.menuMusicEvent);
		this.menuMusic.start();
	}

	public void StartButtonAudio() {
		this.menuMusic.stop(FMOD.Studio.STOP_MODE.ALLOWFADEOUT);
		this.menuMusic.release();
		this.menuSquawk = RuntimeManager.CreateInstance(this.menuSquawkEvent);
		this.menuSquawk.start();
		this.menuSquawk.release();
	}
}
