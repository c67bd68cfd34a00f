using UnityEngine;
using System;

public class Share : MonoBehaviour {
	/// <summary>
	/// Hands the store link to the platform's share, a mail with the link in its body.
	/// </summary>
	public void share_game(){
		Application.OpenURL ("mailto:?body=" + Uri.EscapeDataString (links.rate_us_link));
	}
}
