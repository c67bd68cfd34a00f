using UnityEngine;

public class GameManager1 : MonoBehaviour {
	// Read by the main menu, which opens on the weapon selection when it is set.
	public static bool make_weapon_selection;
}
