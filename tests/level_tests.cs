/*
 * Checks HUD behaviour end to end by typing into level_scene the lines a user would, then reading
 * PlayerPrefs, game statics, label texts and which named objects are active. Output goes to one
 * StringWriter per test instance, and type returns only what its own lines added. The assembly
 * attribute stops tests running in parallel, because the scene list, PlayerPrefs, Time and the
 * game statics are process-wide. Waits count in 0.02 s frames of scaled time, so a time scale of 0
 * stops countdowns.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test builds the level as the start does, on a fresh scene and empty PlayerPrefs, and types
/// the lines that reach a job. No line may fail or send a message that nothing receives.
/// </summary>
public class level_tests : IDisposable {
	/// <summary>
	/// The real console, put back in Dispose.
	/// </summary>
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter output = new StringWriter ();
	private InGameGUI gui;

	private void start (params string[] settings) {
		// Redirected before build, so output from the settings, Awake and Start is kept too.
		Console.SetOut (output);
		gui = level_scene.build ();
		level_scene.start (settings);
	}

	/// <summary>
	/// Runs the lines and returns what they printed.
	/// </summary>
	private string type (params string[] lines) {
		// Length already printed: with 300 characters before, only the text from index 300 on is
		// returned.
		int printed = output.ToString ().Length;
		foreach (string line in lines) {
			level_scene.run (line);
		}
		return output.ToString ().Substring (printed);
	}

	/// <summary>
	/// Uses the UnityEngine Object bool conversion, true when an active object with this exact name
	/// exists.
	/// </summary>
	private static bool shown (string name) { return GameObject.Find (name); }

	private static int saved (string key) { return PlayerPrefs.GetInt (key); }

	/// <summary>
	/// xUnit disposes the instance after each test, so these checks cover that test's whole output,
	/// start included.
	/// </summary>
	public void Dispose () {
		Console.SetOut (console);
		Assert.DoesNotContain ("has no receiver", output.ToString ());
		Assert.DoesNotContain ("error:", output.ToString ());
	}

	[Fact]
	public void level_start_shows_full_health_kills_and_counts_then_the_in_game_panel_and_fire_after_0_3_s () {
		// Builds by hand so the kill count and saved air strikes are set after build clears them
		// and before Start reads them.
		Console.SetOut (output);
		gui = level_scene.build ();
		GameManager.soldier_killed = 4;
		PlayerPrefs.SetInt ("air_strike_count", 2);
		engine_loop.start ();
		Assert.True (shown ("ingame_penel") && !shown ("armour_label"));
		Assert.Equal ("100", gui.health_value_count.text);
		Assert.Equal ("4", gui.enemies_killed_count.text);
		Assert.Equal ("2", gui.air_strike_count.text);
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal (ScreenOrientation.LandscapeLeft, Screen.orientation);
		// After 10 frames firing is still off and after 5 more it is allowed, so the delay ends
		// between 0.2 and 0.3 s.
		engine_loop.play (0.2f);
		Assert.False (gui.can_fire);
		engine_loop.play (0.1f);
		Assert.True (gui.can_fire);
	}

	[Fact]
	public void pause_freezes_time_with_its_panels_and_ads_and_resume_undoes_it () {
		start ();
		Assert.Contains ("interstitial", type ("gui.pause_btn_pressed"));
		Assert.Equal (0f, Time.timeScale);
		Assert.True (shown ("pause_panel") && shown ("more_game_panal") && !shown ("ingame_penel") && !shown ("hud_canvas"));
		Assert.Contains ("custom banner disposed", type ("gui.resume_pressed"));
		Assert.Equal (1f, Time.timeScale);
		Assert.True (shown ("ingame_penel") && shown ("native_banner") && !shown ("pause_panel") && !shown ("more_game_panal"));
	}

	[Fact]
	public void winning_the_highest_level_pays_doubled_coins_and_headshots_once_and_unlocks_the_next () {
		// Level 9 with 9 unlocked is the highest reached, so winning it unlocks 10.
		start ("GameManager.level_no=9", "PlayerPrefs.levels_unlocked=9", "GameManager.soldier_killed=10",
			"GameManager.humvee_destroyed=2", "GameManager.heli_destroyed=1", "Gun.head_shot_count=3");
		type ("gui.game_is_ended true");
		int coins = saved ("total_coins");
		// The payout may be any of three values; the later checks reuse whichever was saved.
		Assert.Contains (coins, new[] { 115, 135, 155 });
		Assert.Equal (coins.ToString (), gui.game_end_total_coins.text);
		Assert.Equal (10, saved ("levels_unlocked"));
		Assert.Equal (3, saved ("air_strike_count"));
		Assert.True (shown ("level_success_panel") && !shown ("ingame_penel"));
		Assert.Equal (0, gui.Mode);
		// A second end call a second later moves Mode to 2 and pays nothing more.
		type ("wait 1", "gui.game_is_ended true");
		Assert.Equal (2, gui.Mode);
		Assert.Equal (coins, saved ("total_coins"));
	}

	[Fact]
	public void an_older_level_pays_plain_coins_unlocks_nothing_and_a_reward_video_doubles_them () {
		// level_no keeps its first value, 1, below the 5 unlocked; heli_destroyed=2 is the only
		// payout, expected as 20 coins and then doubled to 40.
		start ("PlayerPrefs.levels_unlocked=5", "GameManager.heli_destroyed=2");
		type ("gui.game_is_ended true");
		Assert.Equal (20, saved ("total_coins"));
		Assert.Equal (5, saved ("levels_unlocked"));
		type ("gui.reward_video_add_coins");
		Assert.Equal (40, saved ("total_coins"));
		Assert.Equal ("40", gui.double_coins_text.text);
		Assert.True (shown ("doubled_panel"));
		type ("gui.ok_pressed_doubled");
		Assert.False (shown ("doubled_panel"));
	}

	[Fact]
	public void losing_counts_down_20_s_to_the_fail_panel_with_the_forced_tutorial () {
		// Counted from the end call, 19.5 s leaves the 20 s countdown running and 21 s in all ends
		// it.
		start ("GameManager.soldier_killed=10");
		type ("gui.game_is_ended false");
		Assert.True (shown ("level_respwan_panel"));
		Assert.Equal (0, saved ("total_coins"));
		type ("wait 19.5");
		Assert.False (shown ("level_fail_panel"));
		type ("wait 1.5");
		Assert.True (shown ("level_fail_panel") && shown ("forced_tut_failed") && !shown ("level_respwan_panel"));
	}

	[Fact]
	public void a_won_level_ends_the_forced_tutorial () {
		start ("PlayerPrefs.level_fail_first_time_tut=1", "PlayerPrefs.my_custom_level_fail_tut_purchase=1");
		type ("gui.game_is_ended true", "gui.ok_pressed_ad_not_avalable");
		Assert.Equal (2, saved ("level_fail_first_time_tut"));
		Assert.True (shown ("level_fail_panel") && !shown ("forced_tut_failed"));
	}

	[Fact]
	public void respawning_for_coins_takes_the_price_and_brings_the_player_back () {
		start ("PlayerPrefs.total_coins=80");
		// 80 coins minus the price of 50 leaves 30; the earlier 60 damage shows that the respawn
		// restores full health.
		type ("gui.health_changes 60", "gui.game_is_ended false", "gui.respwan_button_pressed 50");
		Assert.Equal (30, saved ("total_coins"));
		Assert.Equal ("100", gui.health_value_count.text);
		Assert.True (shown ("hud_canvas") && shown ("ingame_penel") && !shown ("level_respwan_panel"));
		Assert.Equal (1f, Time.timeScale);
		// 21 s is past the 20 s countdown, so no fail panel means the respawn stopped it.
		type ("wait 21");
		Assert.False (shown ("level_fail_panel"));
	}

	[Fact]
	public void too_few_coins_to_respawn_freeze_the_countdown_until_the_not_enough_panel_closes () {
		start ("PlayerPrefs.total_coins=30");
		// 30 coins are below the price of 50. During wait 30 the frozen time scale advances no
		// time, so the countdown cannot end.
		type ("gui.game_is_ended false", "gui.respwan_button_pressed 50", "wait 30");
		Assert.Equal (30, saved ("total_coins"));
		Assert.True (shown ("not_enough_panel") && shown ("level_respwan_panel"));
		Assert.Equal (0f, Time.timeScale);
		type ("not_enough_panel.close_pressed");
		Assert.False (shown ("not_enough_panel"));
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void the_not_enough_panel_opened_from_the_pause_screen_keeps_time_frozen () {
		start ();
		// Pause froze time, so closing the panel from here keeps the time scale at 0.
		type ("gui.pause_btn_pressed", "gui.coins_add_pressed", "not_enough_panel.close_pressed");
		Assert.False (shown ("not_enough_panel"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void respawn_by_ad_hides_the_respawn_panel_and_an_unavailable_ad_ends_on_the_fail_panel () {
		start ();
		type ("gui.game_is_ended false", "gui.watch_an_ad");
		Assert.False (shown ("level_respwan_panel"));
		type ("gui.ad_not_available");
		Assert.True (shown ("ad_not_available_panel"));
		type ("gui.ok_pressed_ad_not_avalable");
		Assert.True (shown ("level_fail_panel") && !shown ("ad_not_available_panel"));
	}

	[Fact]
	public void an_air_strike_destroys_and_counts_the_enemies_and_without_one_the_store_opens_on_entry_3 () {
		// The 2 kills set here plus the 3 enemies build makes give the expected 5.
		start ("PlayerPrefs.air_strike_count=1", "GameManager.soldier_killed=2");
		Assert.Contains ("PlayOneShot request_air_strike", type ("gui.air_strike_pressed"));
		Assert.Equal (0, saved ("air_strike_count"));
		Assert.Equal ("0", gui.air_strike_count.text);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("enemy"));
		Assert.Equal ("5", gui.enemies_killed_count.text);
		// With none left, the press opens the store on item 3.
		type ("gui.air_strike_pressed");
		Assert.True (shown ("store_panel") && shown ("store_item_3") && !shown ("store_item_2") && !shown ("ingame_penel"));
		type ("store_panel.close_store");
		Assert.True (shown ("ingame_penel") && !shown ("store_panel"));
	}

	[Fact]
	public void a_med_kit_gives_full_health_and_without_one_the_store_opens_on_entry_2 () {
		start ("PlayerPrefs.medic_pack_count=1");
		type ("gui.health_changes 70", "gui.medi_kit_pressed");
		Assert.Equal ("100", gui.health_value_count.text);
		Assert.Equal ("0", gui.medi_kit_count.text);
		type ("gui.medi_kit_pressed");
		Assert.True (shown ("store_item_2") && !shown ("store_item_3"));
	}

	[Fact]
	public void the_last_rocket_shows_the_out_of_rockets_panel_and_the_kit_sets_three_for_750_coins () {
		// 800 minus 750 leaves 50, too few for a second kit, which opens the not-enough panel and
		// freezes time.
		start ("PlayerPrefs.rocket_count=1", "PlayerPrefs.total_coins=800");
		type ("gui.rocket_used");
		Assert.Equal ("0", gui.rocket_count.text);
		Assert.True (shown ("out_of_rockets"));
		Assert.Equal ("800", gui.current_coins_are.text);
		type ("gui.rocket_kit_pressed");
		Assert.Equal (50, saved ("total_coins"));
		Assert.Equal (3, saved ("rocket_count"));
		Assert.Equal ("3", gui.rocket_count.text);
		Assert.False (shown ("out_of_rockets"));
		type ("gui.rocket_kit_pressed");
		Assert.True (shown ("not_enough_panel"));
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void the_rocket_count_shows_only_with_the_rocket_launcher_and_saved_missiles_keep_the_smaller_count () {
		// gun is the object build tags gun, so this sets the Gun script's field.
		start ("PlayerPrefs.saved_missiles=2", "gun.is_rocket_launcher=true");
		type ("gui.switch_gun");
		Assert.True (shown ("rocket_count_left"));
		// A rocket_remaining of 5, above the saved 2, keeps 2; the later 1 replaces it.
		type ("gun.is_rocket_launcher=false", "gui.switch_gun", "gui.rocket_remaining=5", "gui.check_for_rockets");
		Assert.False (shown ("rocket_count_left"));
		Assert.Equal (2, saved ("saved_missiles"));
		type ("gui.rocket_remaining=1", "gui.check_for_rockets", "gui.update_rocket_value 2");
		Assert.Equal (1, saved ("saved_missiles"));
		Assert.Equal ("2", gui.rocket_count.text);
	}

	[Fact]
	public void damage_lowers_health_and_its_fill_and_negative_damage_shows_armour () {
		start ();
		// 100 - 30 = 70 with a fill of 0.7. Then -30 brings health to 100 with 30 armour, and 120
		// more clamps health and fill at 0.
		type ("gui.health_changes 30");
		Assert.Equal ("70", gui.health_value_count.text);
		Assert.Equal (0.7f, gui.health_img.fillAmount, 3);
		Assert.False (shown ("armour_label"));
		type ("gui.health_changes -30");
		Assert.Equal ("100", gui.health_value_count.text);
		Assert.Equal ("30", gui.armour_value_count.text);
		Assert.True (shown ("armour_label"));
		type ("gui.health_changes 120");
		Assert.Equal ("0", gui.health_value_count.text);
		Assert.Equal (0f, gui.health_img.fillAmount);
	}

	[Fact]
	public void the_kill_count_shows_in_the_hud_and_on_the_end_panel () {
		start ();
		type ("GameManager.soldier_killed=4", "gui.update_soldier_killed");
		Assert.Equal ("4", gui.enemies_killed_count.text);
		Assert.Equal ("4", gui.game_end_enimies_killed_count.text);
	}

	[Fact]
	public void restart_home_next_level_reload_and_the_fail_panels_store () {
		start ();
		// Application.loadedLevel is 0 here, so a restart prints LoadLevel 0.
		Assert.Contains ("LoadLevel 0", type ("gui.restart_btn_pressed"));
		Assert.True (shown ("loading_obj") && !shown ("hud_canvas"));
		Assert.Contains ("LoadLevel main_menu", type ("gui.home_btn_pressed"));
		// Next from the pause screen raises level_no from 1 to 2 and restores time.
		Assert.Contains ("LoadLevel main_menu", type ("gui.pause_btn_pressed", "gui.next_button_pressed"));
		Assert.Equal (2, GameManager.level_no);
		Assert.True (GameManager1.make_weapon_selection);
		Assert.Equal (1f, Time.timeScale);
		Assert.Contains ("LoadLevel 0", type ("gui.start_play"));
		// 21 s after a loss reaches the fail panel, whose buy button opens the store; closing the
		// store returns to that panel.
		type ("gui.game_is_ended false", "wait 21", "gui.buy_button_pressed");
		Assert.True (shown ("store_panel"));
		type ("store_panel.close_store");
		Assert.True (shown ("level_fail_panel") && !shown ("store_panel"));
	}

	[Fact]
	public void rate_us_opens_the_rate_link_and_ends_the_prompt_of_every_third_level () {
		// Level 3 gets both rate prompts, while level 4 in the next test gets neither.
		start ("GameManager.level_no=3");
		type ("gui.success_effect_completed", "gui.oprn_rate_check");
		Assert.True (shown ("rate_us_panel") && shown ("rate_us_check"));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.example.firstgame", type ("gui.rate_us_pressed"));
		type ("gui.success_effect_completed");
		Assert.False (shown ("rate_us_panel"));
	}

	[Fact]
	public void the_rate_prompts_skip_other_levels () {
		start ("GameManager.level_no=4");
		type ("gui.success_effect_completed", "gui.oprn_rate_check");
		Assert.False (shown ("rate_us_panel") || shown ("rate_us_check"));
	}

	/// <summary>
	/// Each row sets the platform through level_scene's settings. links.plate_form is set on the
	/// links object, and Application.platform as a static found by type name. The added newline
	/// makes sure the whole link was printed.
	/// </summary>
	[Theory]
	[InlineData ("links.plate_form=android", "https://play.google.com/store/apps/details?id=com.example.firstgame", "https://play.google.com/store/apps/developer?id=Example+Games")]
	[InlineData ("links.plate_form=amazon", "amzn://apps/android?p=com.example.secondgame", "https://play.google.com/store/apps/developer?id=Example+Games")]
	[InlineData ("Application.platform=IPhonePlayer", "itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID", "itms-apps://itunes.apple.com/app/idYOUR_IOS_APP_ID")]
	public void store_links_follow_the_platform (string platform, string rate_link, string more_games_link) {
		start (platform);
		Assert.Contains ("OpenURL " + rate_link + Environment.NewLine, type ("gui.rate_us_pressed"));
		Assert.Contains ("OpenURL " + more_games_link + Environment.NewLine, type ("gui.open_more_games"));
	}

	[Fact]
	public void sharing_pays_100_coins_and_a_plain_share_pays_nothing () {
		start ();
		// EscapeDataString encodes the link's colon and slashes as %3A and %2F.
		Assert.Contains ("OpenURL mailto:?body=https%3A%2F%2Fplay.google.com", type ("gui.share_game"));
		Assert.Equal (100, saved ("total_coins"));
		Assert.True (shown ("share_added_coins"));
		type ("gui.ok_pressed_share_added_coins", "gui.share_close_btn");
		Assert.False (shown ("share_added_coins") || shown ("share_us_panel"));
		Assert.Contains ("OpenURL mailto:", type ("gui.simple_share"));
		Assert.Equal (100, saved ("total_coins"));
	}

	[Fact]
	public void ads_count_interstitials_swap_banners_and_remove_ads_is_unpaid () {
		start ();
		Assert.Contains ("interstitial", type ("gui.show_ads"));
		Assert.Equal (1, InGameGUI.ads_counter);
		// With dev_release unset, Show_Banner shows no custom banner. Once it is true the banner
		// shows, and Hide_Banner brings native_banner back.
		Assert.DoesNotContain ("custom banner shown", type ("gui.Show_Banner"));
		Assert.False (shown ("native_banner"));
		Assert.Contains ("custom banner shown", type ("read_date.dev_release=true", "gui.Show_Banner"));
		Assert.Contains ("custom banner disposed", type ("gui.Hide_Banner"));
		Assert.True (shown ("native_banner"));
		Assert.Contains ("unpaid", type ("gui.remove_ads"));
		Assert.Contains ("interstitial", type ("gui.show_ads"));
	}

	[Fact]
	public void duck_toggles_the_player_ducking () {
		start ();
		Assert.Contains ("player ducks", type ("gui.Duck_Pressed"));
		Assert.Contains ("player stands", type ("gui.Duck_Pressed"));
	}

	[Fact]
	public void hud_toggles_show_and_hide_their_panels_and_the_in_game_panel_waits_for_the_game_starter () {
		start ();
		type ("gui.deactive_ingame_panel");
		Assert.False (shown ("ingame_penel"));
		type ("gui.activeate_ingame_panel");
		Assert.True (shown ("ingame_penel"));
		type ("gui.pause_btn_pressed", "gui.disbale_ad_panel", "gui.enbale_out_of_rocket");
		Assert.True (!shown ("adv_obj") && shown ("out_of_rockets"));
		type ("gui.disbale_out_of_rocket", "gui.nec_open");
		Assert.True (!shown ("out_of_rockets") && shown ("not_enough_panel"));
		// With once_called false, activeate_ingame_panel leaves the panel hidden, so showing it
		// depends on game_starter's Start having run.
		type ("game_starter.once_called=false", "gui.activeate_ingame_panel");
		Assert.False (shown ("ingame_penel"));
	}
}
