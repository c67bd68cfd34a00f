/*
 * Spends saved items and keeps the HUD's item counts in step with PlayerPrefs. Start caches the
 * first active InGameGUI, so every other method needs Start to have run first. Each use goes
 * through use_item, which lowers the saved count by one and then sends all four counts to the HUD
 * again. The air strike also destroys every active enemy-tagged object and adds their number to
 * the kill count.
 */
using UnityEngine;

public class store_item_controller : MonoBehaviour {
	private InGameGUI gui;

	void Start(){
		gui = FindObjectOfType (typeof(InGameGUI)) as InGameGUI;
		calculate_variable_values ();
	}

	public void calculate_variable_values(){
		gui.set_items_gui_values (PlayerPrefs.GetInt ("air_strike_count"), PlayerPrefs.GetInt ("medic_pack_count"), PlayerPrefs.GetInt ("shield_count"), PlayerPrefs.GetInt ("rocket_count"));
	}

	public void bombard_enemies(){
		use_item ("air_strike_count");
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("enemy");
		foreach (GameObject enemy in enemies) {
			Destroy (enemy);
		}
		GameManager.soldier_killed = GameManager.soldier_killed + enemies.Length;
		gui.update_soldier_killed ();
	}

	public void use_medic_kit(){
		use_item ("medic_pack_count");
		gui.health_changes (0);
	}

	public void consume_rocket(){
		int rockets_left = use_item ("rocket_count");
		gui.update_rocket_value (rockets_left);
		// rocket_finished runs only when this use took the last rocket, as in 1 saved, 0 left.
		if (rockets_left == 0) {
			gui.rocket_finished ();
		}
	}

	public void respwan_player(){
		gui.health_changes (0);
	}

	/// <summary>
	/// Takes one of the saved item and shows the counts again.
	/// </summary>
	private int use_item(string count_key){
		int count_left = PlayerPrefs.GetInt (count_key) - 1;
		PlayerPrefs.SetInt (count_key, count_left);
		calculate_variable_values ();
		return count_left;
	}
}
