// Stand-in for the ad network and the store's billing, which are not rebuilt: each call prints
// what would be shown, and the remove-ads purchase answers unpaid, so ads stay.
using UnityEngine;

public class ads_manager : MonoBehaviour {
	public void start_ad(){
		print ("ads: interstitial shown");
	}

	public void show_fb_custom_banner(){
		print ("ads: custom banner shown");
	}

	public void dispose_custom_banner(){
		print ("ads: custom banner disposed");
	}

	public void buy_remove_ads(){
		print ("billing: remove ads unpaid, ads stay");
	}
}
