/*
 * Plays one of three clips through the AudioSource on the same object. Each method looks that
 * source up on every call, so one must be attached before any sound plays.
 */
using UnityEngine;

public class sound_controller : MonoBehaviour {
	public AudioClip click_sound;
	public AudioClip request_air_strike;
	public AudioClip mission_accomplish_sound;

	public void play_click_sound(){
		GetComponent<AudioSource> ().PlayOneShot (click_sound);
	}

	public void play_request_air_strike(){
		GetComponent<AudioSource> ().PlayOneShot (request_air_strike);
	}

	public void play_mission_accomplish_sound(){
		GetComponent<AudioSource> ().PlayOneShot (mission_accomplish_sound);
	}
}
