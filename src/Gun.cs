/*
 * Holds a static head-shot count and a rocket-launcher flag; update_rocket sends the saved
 * rocket_count to the first active InGameGUI.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
	public static int head_shot_count;
	public bool is_rocket_launcher;

	public void update_rocket(){
		InGameGUI gui = FindObjectOfType (typeof(InGameGUI)) as InGameGUI;
		gui.update_rocket_value (PlayerPrefs.GetInt ("rocket_count"));
	}
}
