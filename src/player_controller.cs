/*
 * Each DuckBehavior call flips the ducking flag and prints the new stance.
 */
using UnityEngine;

public class player_controller : MonoBehaviour {
	public bool is_ducking;

	public void DuckBehavior(){
		is_ducking = !is_ducking;
		print (is_ducking ? "player ducks" : "player stands");
	}
}
