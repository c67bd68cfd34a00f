/*
 * Chooses the rate and more-games store links from the inspector's store setting, lets iPhone
 * builds override them with links built from the iOS app IDs, and publishes the results in static
 * fields any script can read; Awake and Start repeat the same selection.
 */
using UnityEngine;

public class links : MonoBehaviour {

	public enum game_for
	{
		android,
		amazon,
	};





	/// <summary>
	/// Any value other than android selects the Amazon links.
	/// </summary>
	public game_for plate_form = game_for.android;

	private string android_app_link="https://play.google.com/store/apps/details?id=com.example.firstgame";
	private string android_more_games="https://play.google.com/store/apps/developer?id=Example+Games";
	public string ios_rate_app="YOUR_IOS_APP_ID";
	public string ios_more_app="YOUR_IOS_APP_ID";
	// FOR AMAZON
	private string amazon_app_link="amzn://apps/android?p=com.example.secondgame";
	private string amazon_more_games="amzn://apps/android?p=com.example.secondgame&showAll=1";
	


	// set links 
	void Awake()
	{
		if (plate_form == game_for.android) {
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
			// The Amazon branch leaves more_games_link1 at its current value.
			more_games_link1 = android_more_games;
		} else {
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
	
		// Checked after the store choice, so on iPhone these links replace the store links.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			rate_us_link = "itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id"+ios_more_app;
			more_games_link1= "itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}


	}

	/// <summary>
	/// Repeats Awake's selection; here more_games_link1 changes only on iPhone.
	/// </summary>
	void Start()
	{
		
		if (plate_form == game_for.android) {
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		} else {
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			rate_us_link = "itms-apps://itunes.apple.com/app/id"+ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id"+ios_more_app;
			more_games_link1= "itms-apps://itunes.apple.com/app/id"+ios_more_app;
		}
	}

	// these links are public for all scripts

	public static string rate_us_link=string.Empty;
	/// <summary>
	/// Static, so shared by every instance; whichever instance runs last sets them.
	/// </summary>
	public static string more_games_link=string.Empty;
	public static string more_games_link1="https://play.google.com/store/apps/developer?id=Example+Games";
	public static string privacy_link="https://privacy.example/website";

}
