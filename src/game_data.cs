/*
 * Holds only the static is_game_end flag, false until something sets it.
 */
using UnityEngine;

public class game_data : MonoBehaviour {
	public static bool is_game_end;
}
