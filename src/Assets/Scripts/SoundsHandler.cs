/*
 * Plays the point-scored and turn sounds from two child AudioSources found by name at Start.
 * Events keeps this object inactive in MENU and READY.
 */
using UnityEngine;

public class SoundsHandler : MonoBehaviour {

	private AudioSource pointScoredAudioSource;
	private AudioSource turnPlayerAudioSource;

	// Use this for initialization
	void Start () {
		pointScoredAudioSource = transform.Find("pointScoredAudioSource").GetComponent<AudioSource> ();
		turnPlayerAudioSource = transform.Find ("turnPlayerAudioSource").GetComponent<AudioSource> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void playTurnPlayerSound(){
		turnPlayerAudioSource.Play ();
	}

	public void playPointScored(){
		pointScoredAudioSource.Play();
	}
}
