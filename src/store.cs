using UnityEngine;

public class store : MonoBehaviour {
	public GameObject[] item_panels;
	private GameObject prev_panel;

	public void set_prev_panel(GameObject panel){
		prev_panel = panel;
	}

	public void open_store_panel_no(int panel_no){
		for (int i = 0; i < item_panels.Length; i++) {
			item_panels [i].SetActive (i == panel_no);
		}
	}

	/// <summary>
	/// Returns to the panel that opened the store, with the counts bought there.
	/// </summary>
	public void close_store(){
		gameObject.SetActive (false);
		if (prev_panel != null) {
			prev_panel.SetActive (true);
		}
		InGameGUI gui = FindObjectOfType (typeof(InGameGUI)) as InGameGUI;
		gui.refresh_values ();
	}
}
