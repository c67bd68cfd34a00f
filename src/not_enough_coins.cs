using UnityEngine;

public class not_enough_coins : MonoBehaviour {
	/// <summary>
	/// Time runs again only when a purchase froze it; opened from the pause screen it stays frozen.
	/// </summary>
	public void close_pressed(){
		gameObject.SetActive (false);
		InGameGUI gui = FindObjectOfType (typeof(InGameGUI)) as InGameGUI;
		if (gui.is_custom_purchase_is_happening) {
			gui.is_custom_purchase_is_happening = false;
			Time.timeScale = 1;
		}
	}
}
