/*
 * On Start, marks itself called, shows the in-game panel through the active InGameGUI and starts
 * its permit_to_fire coroutine.
 */
using UnityEngine;

public class game_starter : MonoBehaviour {
	public bool once_called;

	void Start(){
		once_called = true;
		InGameGUI gui = FindObjectOfType (typeof(InGameGUI)) as InGameGUI;
		gui.activeate_ingame_panel ();
		StartCoroutine (gui.permit_to_fire ());
	}
}
