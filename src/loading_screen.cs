/*
 * Loads a scene by name, or reloads the current one by its index.
 */
using UnityEngine;

public class loading_screen : MonoBehaviour {
	public void start_loading(string level_name){
		Application.LoadLevel (level_name);
	}

	public void start_loading_loaded(){
		Application.LoadLevel (Application.loadedLevel);
	}
}
