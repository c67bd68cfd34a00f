/*
 * Runs the HUD and menu panels for one level. It shows and hides panels, sets Time.timeScale for
 * pause and end states, and keeps coins, unlocked levels and item counts in PlayerPrefs. Other
 * components drive it through public methods and SendMessage. game_is_ended scores the run in
 * calculate_scores, then opens either the success panel or a timed respawn panel; when Update's
 * respawn fill runs out, open_fail_panel follows. Mode is 0 during play, 1 while paused and 2
 * after the game ends, and other scripts read it from here.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
public class InGameGUI : MonoBehaviour {
    public GameObject native_banner;
    public Text current_coins_are;
    public GameObject forced_tut_failed;
    private float native_width = 1280f;
	private float native_height = 800f;
	public GameObject hud_canvas;


	public GameObject game_starter;

	/// <summary>
	/// Static, so it keeps counting across scene loads; it goes up once for each show_ads call that
	/// finds an ads object.
	/// </summary>
	public static int ads_counter;

	private bool is_game_ended;
	private bool game_status;
	private int soldier_killed;
	private int humvee_destroyed;
	private int heli_destroyed;
	private int total_coins;
	private int player_health;
	private int level_no;
	private int failure_rand;

	private int total_air_strikes;
	private int total_shields;
	private int total_medic_packs;
	private int total_rocket_pack;

	private store_item_controller store_controller;

	private int shield_value;
	private store store_script;
	private int last_saved_missile_count;
	private int store_random_help_index;

	private string[] failure_string = {
		"Losing health too soon?\nGet a med kit and last longer!",
		"Out of major firepower?\nVisit the armory to get blasting\n at it again!",
		"Protect yourself from bullets\n with this Kevlar coated armor",
		"Feeling overwhelmed?\nOrder in the airforce to \n eliminate the resistance"
	};

	/// <summary>
	/// Update adds this rate per scaled second to the respawn fill, so with the defaults the fill
	/// lasts 10 / 0.5 = 20 seconds.
	/// </summary>
	public float speed_of_image_filling = 0.5f;
	private float respwan_image_total_fill_time = 10f;
	private GameManager manager_script;

	private GameObject ads_obj;

	private bool loading;
	public GameObject adv_obj;

	public GameObject rocket_launcher_obj;

	public int total_level_rockets;

	[HideInInspector]
	public int Mode;

	[HideInInspector]
	public int rocket_remaining;

	[HideInInspector]
	public bool should_show_crosshair;

	[HideInInspector]
	public bool red_cross_hair;

	[HideInInspector]
	public bool can_fire;

	private bool should_show_rate_us;

	public GameObject loading_obj;
	public GameObject more_game_panal;
	public GameObject zoom_btn;

	public GameObject store_panel;
	public GameObject ingame_penel;
	public GameObject pause_panel;
	public GameObject level_success_panel;
	public GameObject level_fail_panel;
	public GameObject level_respwan_panel;
	public GameObject rate_us_panel;
	public GameObject rate_us_check;
	public GameObject scrath_panel;

	public Text air_strike_count;
	public Text medi_kit_count;
	public Text health_value_count;

	public Text enemies_killed_count;
	public Text armour_value_count;
	 public GameObject armour_label;
	public GameObject share_us_panel;
	public GameObject share_added_coins;
	public GameObject doubled_panel;
	
	public Text double_coins_text;

	public Text game_end_total_coins;
	public Text game_end_enimies_killed_count;
	public Text game_end_headshot_count;
	public GameObject not_enough_panel;
	
	public Button but;

	public Sprite rocket_sprite;
	public Sprite gunner_sprite;

	public GameObject rocket_count_left;
	public GameObject out_of_rockets;

	public Text rocket_count;

	public GameObject cross;
	public Image health_img;
	public Image red_health;
	public Image blue_health;

	private GameObject player;
	private bool rate_once = false;

	public Image respwan_image_fill;
	private float respwan_image_fill_time;
	private bool can_fill_respwan_image;
	public GameObject ad_not_available_panel;

	public bool is_custom_purchase_is_happening = false;
	/// <summary>
	/// This writes the raw value 100; Start's health_changes(0) later sets the real ratio of 1.
	/// </summary>
	void Awake(){
		Mode = 0;
		player_health = 100;
		health_img.fillAmount = player_health;
		player = GameObject.FindGameObjectWithTag ("Player");
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		more_game_panal.SetActive (false);

	}

    /// <summary>
    /// store_controller must be found here before any button that uses it is pressed, or those
    /// calls fail.
    /// </summary>
    void Start() {
        store_script = this.gameObject.GetComponent<store>();
        level_no = GameManager.level_no;
        PlayerPrefs.SetString("like_game", "yes");
        total_level_rockets = enemy_spawner.max_rockets;
        store_controller = GameObject.FindGameObjectWithTag("store_item_controller").GetComponent<store_item_controller>();
        last_saved_missile_count = PlayerPrefs.GetInt("saved_missiles", 0);
        manager_script = this.gameObject.GetComponent<GameManager>();
        can_fire = false;
        // ads_obj stays null when no tagged object exists, and every ad call below then does
        // nothing.
        if (GameObject.FindGameObjectWithTag("ads_obj") != null) {
            ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
        }
        red_cross_hair = false;

        if (!PlayerPrefs.HasKey("video_watched")) {
            PlayerPrefs.SetInt("video_watched", 0);
        }
        // Sets the kill label and the health label at the start instead of leaving the editor's
        // text.
        update_soldier_killed();
        health_changes(0);
    }

    /// <summary>
    /// Runs only while the respawn countdown is active. It uses Time.deltaTime, so the countdown
    /// stops whenever timeScale is 0.
    /// </summary>
    void Update() {
        if (can_fill_respwan_image == true) {
            respwan_image_fill_time = respwan_image_fill_time + speed_of_image_filling * Time.deltaTime;
            respwan_image_fill.fillAmount = respwan_image_fill_time / respwan_image_total_fill_time;
            // When the countdown ends the fill is reset, so a later failure starts from an empty
            // image, and the fail panel opens.
            if (respwan_image_fill_time >= respwan_image_total_fill_time) {
                can_fill_respwan_image = false;
                respwan_image_fill_time = 0f;
                respwan_image_fill.fillAmount = 0f;
                open_fail_panel();
            }
        }
    }


	public void update_rocket_value(int rocket){
        // The out-of-rockets prompt is only hidden here, never shown; rocket_finished or
        // enbale_out_of_rocket shows it.
        if (rocket > 0)
        {
            out_of_rockets.SetActive(false);
        }
		rocket_count.text = rocket.ToString();
	}

	public void rocket_finished(){
		// Refreshes the coin label on the prompt, because the prompt offers a purchase.
		current_coins_are.text = PlayerPrefs.GetInt ("total_coins").ToString ();
		out_of_rockets.SetActive (true );


	}

	public void update_time_gui(){
	}

	public void update_soldier_killed(){
		enemies_killed_count.text = GameManager.soldier_killed.ToString ();
		game_end_enimies_killed_count.text = enemies_killed_count.text;
	}


	public void pause_btn_pressed() {
        Show_Banner();
        hud_canvas.SetActive(false);
        show_ads();
        // Freezing time also stops the respawn countdown, Invoke delays and permit_to_fire's wait
        // until resume_pressed sets it back to 1.
        Time.timeScale = 0f;
        Mode = 1;
        if (adv_obj != null) {
            adv_obj.SetActive(true);
        }
        ingame_penel.SetActive(false);
        pause_panel.SetActive(true);
        more_game_panal.SetActive(true);
        Camera.main.SendMessage("play_click_sound");
	}
	public void resume_pressed(){
        Hide_Banner();
        hud_canvas.SetActive(true);
        Time.timeScale = 1f;
        Mode = 0;

        if (adv_obj != null) {
            adv_obj.SetActive(false);
        }
        ingame_penel.SetActive(true);
        more_game_panal.SetActive(false);
        pause_panel.SetActive(false);
        Camera.main.SendMessage("play_click_sound");
	}
	public void restart_btn_pressed(){
        Show_Banner();


        hud_canvas.SetActive(false);
        // Time is reset to 1 before loading, since pause or a not-enough-coins prompt may have
        // left it at 0.
        Time.timeScale = 1f;
        loading_obj.SetActive(true);
        game_data.is_game_end = false;
        loading_obj.SendMessage("start_loading_loaded");
        Camera.main.SendMessage("play_click_sound");
    }

	public void home_btn_pressed(){

        Show_Banner();

        hud_canvas.SetActive(false);
        Time.timeScale = 1f;
        loading_obj.SetActive(true);
        game_data.is_game_end = false;
        loading_obj.SendMessage("start_loading", "main_menu");
        Camera.main.SendMessage("play_click_sound");
	}
	public void rate_us_pressed(){
        PlayerPrefs.SetInt("rate_us_pressed", 1);
		Application.OpenURL (links.rate_us_link);
		Camera.main.SendMessage("play_click_sound");
	}
	public void next_button_pressed(){
        Show_Banner();

        Time.timeScale = 1f;
        // The new level number is written to the static GameManager field, so the next scene reads
        // it after main_menu loads.
        level_no = level_no + 1;

        GameManager.level_no = level_no;
        game_data.is_game_end = false;
        loading_obj.SetActive(true);
        loading_obj.SendMessage("start_loading", "main_menu");
        GameManager1.make_weapon_selection = true;
    }
	public void buy_button_pressed(){
		adv_obj.SetActive (false);
		store_panel.SetActive (true);
        store_panel.SendMessage("set_prev_panel", level_fail_panel);
		Camera.main.SendMessage ("play_click_sound");
	}

    public void respwan_things() {
        SendMessage("player_respwan");
        can_fill_respwan_image = false;
        respwan_image_fill_time = 0f;
        respwan_image_fill.fillAmount = 0f;
        level_respwan_panel.SetActive(false);

    }
    /// <summary>
    /// The price comes from the button's label text, and int.Parse throws if that text is not a
    /// whole number. A successful purchase routes through respwan_things, which sends
    /// player_respwan to this GameObject and so reaches the method below.
    /// </summary>
    public void respwan_button_pressed(Text price_of_respwan) {
		 adv_obj.SetActive(false);
		
		int current_coins = PlayerPrefs.GetInt ("total_coins");
		int price_respwan = int.Parse (price_of_respwan.text);
		if (current_coins >= price_respwan) {

			current_coins = current_coins - price_respwan;
			PlayerPrefs.SetInt ("total_coins", current_coins);
            respwan_things();
		} else {
            // Time is frozen while the not-enough-coins panel is up; restart, home or next later
            // set it back to 1.
            is_custom_purchase_is_happening = true;
            Time.timeScale = 0;
			not_enough_panel.SetActive (true);
		}

		Camera.main.SendMessage ("play_click_sound");
    }
    /// <summary>
    /// Only hides the respawn panel and leaves the countdown state as it is.
    /// </summary>
    public void watch_an_ad()
    {
        level_respwan_panel.SetActive(false);
    }

    public void ad_not_available()
    {
        level_respwan_panel.SetActive(false);
        ad_not_available_panel.SetActive(true);
    }

    /// <summary>
    /// After the notice is dismissed the run ends as a normal failure.
    /// </summary>
    public void ok_pressed_ad_not_avalable() {
        ad_not_available_panel.SetActive(false);
        open_fail_panel();
    }

	public void air_strike_pressed(){
		// total_air_strikes comes only from set_items_gui_values, so the button shows the store
		// until that method has reported a count.
		if (total_air_strikes > 0) {
			store_controller.bombard_enemies ();
			Camera.main.SendMessage ("play_request_air_strike",SendMessageOptions.DontRequireReceiver);
			
		} else {
            Show_Banner();
            store_panel.SetActive(true );
			// Opens the store at entry 3 and records the in-game panel as the one to return to
			// when the store closes.
			store_panel.SendMessage ("open_store_panel_no",3);
			store_panel.SendMessage ("set_prev_panel",ingame_penel);
			ingame_penel.SetActive (false );
		}
	}

	public void medi_kit_pressed(){
		if (total_medic_packs > 0) {
			store_controller.use_medic_kit ();
		} else {
            Show_Banner();
            store_panel.SetActive(true );
			// Same route as the air strike, but opens store entry 2.
			store_panel.SendMessage ("open_store_panel_no",2);
			store_panel.SendMessage ("set_prev_panel",ingame_penel);
			ingame_penel.SetActive (false );
		}
	}

	/// <summary>
	/// A kit costs 750 coins and sets the stored rocket count to 3 rather than adding to it. For
	/// example, 1000 coins leaves 250 and exactly 3 rockets, whatever was held before.
	/// </summary>
	public void rocket_kit_pressed(){
		int current_coins = PlayerPrefs.GetInt ("total_coins");
		int price_rocket_kit = 750;
		int rockets_in_kit = 3;
		if (current_coins >= price_rocket_kit) {
			current_coins = current_coins - price_rocket_kit;
			PlayerPrefs.SetInt ("total_coins", current_coins);
			PlayerPrefs.SetInt ("rocket_count",rockets_in_kit);
			total_rocket_pack = rockets_in_kit;
			rocket_count.text = rockets_in_kit.ToString();
			// The object tagged gun reloads its rocket state from the value just saved.
			GameObject.FindGameObjectWithTag ("gun").SendMessage ("update_rocket");
			
		} else {
            is_custom_purchase_is_happening = true;
            Time.timeScale = 0;
			not_enough_panel.SetActive (true);
		}
	}

	public void rocket_used(){
		if (total_rocket_pack > 0) {
			store_controller.consume_rocket ();
		} 
	}

	public void Duck_Pressed(){
		GameObject.FindGameObjectWithTag ("Player").SendMessage ("DuckBehavior");
	}


    /// <summary>
    /// Reverses the end state set by game_is_ended: Mode goes back to 0, time runs, and
    /// is_game_ended is cleared so a later death scores again.
    /// </summary>
    public void player_respwan() {
        hud_canvas.SetActive(true);
        
        game_data.is_game_end = false;
        game_status = true;
        Mode = 0;
        is_game_ended = false;
        game_data.is_game_end = false;
        store_controller.respwan_player();
        Time.timeScale = 1;
        ingame_penel.SetActive(true);

    }

    /// <summary>
    /// game_data.is_game_end is set on every call, but only the first call since the last respawn
    /// scores and opens panels.
    /// </summary>
    public void game_is_ended(bool status) {


        game_data.is_game_end = true;
        if (!is_game_ended) {
            is_game_ended = true;
            game_status = status;
            calculate_scores();

            // Mode becomes 2 one scaled second later, which leaves the end panels a moment before
            // other scripts react.
            Invoke("make_game_end_mode", 1f);
            if (adv_obj != null) {
                adv_obj.SetActive(true);
            }

        }
    }

    public void make_game_end_mode() {
        Mode = 2;
    }

    public void fb_pressed() {
    }

	/// <summary>
	/// Coins come from kills: soldiers times a random 3 to 5 (Range's upper bound is exclusive), 5
	/// per humvee and 10 per helicopter. For example, 10 soldiers at 4, 2 humvees and 1 helicopter
	/// give 40 + 10 + 10 = 60.
	/// </summary>
	public void calculate_scores(){
        Show_Banner();
        hud_canvas.SetActive(false);
        soldier_killed = GameManager.soldier_killed;
		humvee_destroyed = GameManager.humvee_destroyed;
		heli_destroyed = GameManager.heli_destroyed;
        
		int soldier_award = UnityEngine.Random.Range(3, 6);
		int head_shot_count = Gun.head_shot_count;
		int head_shot_awards = Gun.head_shot_count * 5;
		total_coins = (soldier_killed * soldier_award) + (humvee_destroyed * 5) + (heli_destroyed * 10) ;
		if (game_status) {
            if (GameObject.FindGameObjectWithTag("tutorial"))
            {
                GameObject.FindGameObjectWithTag("tutorial").SendMessage("complete_tut");
            }
            // A flag set to 1 by open_fail_panel is moved to 2 on the next win, and the fail
            // tutorial is marked with 2 so it stops showing.
            if (PlayerPrefs.GetInt("my_custom_level_fail_tut_purchase") == 1)
            {
                PlayerPrefs.SetInt("level_fail_first_time_tut", 2);
                PlayerPrefs.SetInt("my_custom_level_fail_tut_purchase", 2);
            }
            // GetInt returns 0 for a missing key, so on a fresh save any level counts as newly
            // reached.
            int new_level_reached = PlayerPrefs.GetInt ("levels_unlocked");
			// Only a first clear of the highest unlocked level doubles the kill coins (60 becomes
			// 120) and unlocks one more level. Reaching it when the stored value is 9 also grants
			// 3 air strikes.
			if (level_no >= new_level_reached  ) {
                total_coins = total_coins * 2;
                if (new_level_reached == 9) {
					int new_air_strike_reward = PlayerPrefs.GetInt("air_strike_count");
					new_air_strike_reward = new_air_strike_reward + 3;
					PlayerPrefs.SetInt("air_strike_count", new_air_strike_reward);

				}
				new_level_reached = new_level_reached + 1;
				
				
				PlayerPrefs.SetInt ("levels_unlocked",new_level_reached );

	
			}
			int new_coins = PlayerPrefs.GetInt ("total_coins");
			// Headshots add 5 coins each, and only on a win. With 3 headshots the example above
			// saves 120 + 15 = 135.
			total_coins = total_coins + head_shot_awards;
			new_coins = new_coins + total_coins;
			PlayerPrefs.SetInt ("total_coins", new_coins);

            Camera.main.SendMessage ("play_mission_accomplish_sound", SendMessageOptions.DontRequireReceiver);
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            scrath_panel.SetActive(false);
            level_success_panel.SetActive(true);
            game_end_total_coins.text = total_coins.ToString();
            game_end_headshot_count.text = head_shot_count.ToString();
            
        } else {
            // On failure no coins are saved; the respawn panel opens and Update starts its
            // countdown to the fail panel.
            ingame_penel.SetActive(false);
            pause_panel.SetActive(false);
            scrath_panel.SetActive(false);
            level_respwan_panel.SetActive(true);
            can_fill_respwan_image = true;
        }
        show_ads();
	}

    public void open_fail_panel() {

        // The forced tutorial appears while its key is missing or still 1, and a later win in
        // calculate_scores moves it to 2.
        if (!PlayerPrefs.HasKey("level_fail_first_time_tut") || PlayerPrefs.GetInt("level_fail_first_time_tut") == 1)
        {
            forced_tut_failed.SetActive(true);
            PlayerPrefs.SetInt("my_custom_level_fail_tut_purchase", 1);
        }

        can_fill_respwan_image = false;
        respwan_image_fill_time = 0f;
        respwan_image_fill.fillAmount = 0f;
        level_respwan_panel.SetActive(false);
        level_fail_panel.SetActive(true);
    }

    public void nec_open() {
        if (!not_enough_panel.activeSelf) {
            not_enough_panel.SetActive(true);
        }
    }
	/// <summary>
	/// Health is 100 minus the damage. A negative damage pushes health above 100, and the excess is
	/// shown as armour. For example, -30 gives 130: the bar is full, armour shows 30 and health
	/// shows 100. A damage of 150 gives a health label of 0 and an empty bar.
	/// </summary>
	public void health_changes(int overall_damage){

		player_health = 100 - overall_damage;

        // The bar ratio is taken before health is capped, and Clamp01 keeps it between 0 and 1.
        float new_ratio = Mathf.Clamp01(player_health / 100f);
        health_img.fillAmount = new_ratio;

        shield_value = 0;
		if (player_health > 100) {
			shield_value = player_health - 100;
			player_health = 100;
		}
		if (player_health < 0) {
			player_health = 0;
		}
        if (shield_value > 0) {
            armour_label.SetActive(true);
            armour_value_count.text = shield_value.ToString();
        } else {
            armour_label.SetActive(false);
        }
         health_value_count.text = player_health.ToString();

    }

	/// <summary>
	/// Saves the smaller of rocket_remaining and the stored count, so this call can lower the saved
	/// missiles but never raise them.
	/// </summary>
	public void check_for_rockets(){
		int last_rockets = UnityEngine.PlayerPrefs.GetInt("saved_missiles",0) ;
		print(last_rockets);
		if(rocket_remaining > last_rockets)
			UnityEngine.PlayerPrefs.SetInt("saved_missiles",last_rockets );
		else
			UnityEngine.PlayerPrefs.SetInt("saved_missiles", rocket_remaining );
	}
	/// <summary>
	/// All four counts gate the buttons above, but only the air strike and medic kit labels are
	/// updated here.
	/// </summary>
	public void set_items_gui_values(int air_strike_value,int medic_pack_value,int shield_count_value,int rocket ){
		total_air_strikes = air_strike_value;
		total_medic_packs = medic_pack_value;
		total_shields = shield_count_value;
		total_rocket_pack = rocket;
		
		air_strike_count.text = total_air_strikes.ToString ();
		medi_kit_count.text = total_medic_packs.ToString ();
		
		
	}

	/// <summary>
	/// Reloads the current scene with time running again.
	/// </summary>
	public void start_play ()
	{
		Time.timeScale = 1.0f;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void refresh_values(){

		// The store controller recalculates its counts; it is the side that calls
		// set_items_gui_values with them.
		store_controller.calculate_variable_values ();
		int new_missile_saved = PlayerPrefs.GetInt("saved_missiles",0) ;
		if(new_missile_saved > last_saved_missile_count && rocket_launcher_obj != null){
			int new_missile_added = new_missile_saved - last_saved_missile_count;
		}
	}

	/// <summary>
	/// Must be run with StartCoroutine. WaitForSeconds uses scaled time, so firing stays blocked
	/// while the game is paused.
	/// </summary>
	public IEnumerator permit_to_fire(){
		yield return new WaitForSeconds (0.3f);
		can_fire = true;
	}

	public void show_ads(){
		if (ads_obj != null) {
			ads_counter = ads_counter + 1;
			ads_obj.SendMessage("start_ad");
		}
	}

	public void oprn_rate_check(){
		if (!rate_once && level_no == 3) {
			rate_us_check.SetActive(true);
			rate_once = true;
		}
	}

	public void rate_us_check_pref_yes(){


	}
	
	public void rate_us_check_pref_no(){
		
	}



	public static int rate_us_iterator = 1;
	

	public void check_is_heyzap_avail(){
		// The rate prompt appears on every third level (3, 6, 9, ...) until rate_us_pressed has
		// stored 1; otherwise both the rate and share panels are hidden.
		if(PlayerPrefs.GetInt("rate_us_pressed",0) == 0 && GameManager.level_no % 3 == 0)
		{
			should_show_rate_us = true;
			rate_us_panel.SetActive(true);
		}else{
			rate_us_iterator = rate_us_iterator + 1;
			rate_us_panel.SetActive(false);
			share_us_panel.SetActive(false);
		}
	}

	/// <summary>
	/// Saves the run's coins a second time and doubles total_coins for display. For example, 135
	/// adds another 135 and the labels show 270; calling it again would add 270.
	/// </summary>
	public void reward_video_add_coins(){
		int new_coins_value;
		new_coins_value = PlayerPrefs.GetInt("total_coins");
		new_coins_value = new_coins_value +     total_coins;
		PlayerPrefs.SetInt("total_coins",new_coins_value);
		doubled_panel.SetActive(true);
		total_coins = total_coins + total_coins;
		double_coins_text.text = total_coins.ToString();
		game_end_total_coins.text = total_coins.ToString ();
	}

	/// <summary>
	/// Adds a flat 100 coins both to the saved total and to the shown run total.
	/// </summary>
	public void share_add_coins(){
		int new_coins_value;
		new_coins_value = PlayerPrefs.GetInt("total_coins");
		new_coins_value = new_coins_value + 100;
		PlayerPrefs.SetInt("total_coins",new_coins_value);
		total_coins = total_coins + 100;
		game_end_total_coins.text = total_coins.ToString ();
	}

	public void share_game(){
		PlayerPrefs.SetInt("share_us_propmt",1);
		// Takes the first Share component in the scene; the reward below is given right after
		// share_game returns.
		Share obj = FindObjectOfType (typeof(Share)) as Share;
		obj.share_game();
		share_add_coins();
		share_us_panel.SetActive(false);
		share_added_coins.SetActive(true);
	}

	public void simple_share(){
		Share obj = FindObjectOfType (typeof(Share)) as Share;
		obj.share_game();
	}


	public void share_close_btn(){
		share_us_panel.SetActive(false);
	}


	public void ok_pressed_doubled(){
		doubled_panel.SetActive(false);
	}

	public void ok_pressed_share_added_coins(){
		share_us_panel.SetActive(false);
		share_added_coins.SetActive(false);
	}
	

	public void open_more_games(){
		Application.OpenURL(links.more_games_link1);
	}
	


	public void remove_ads(){
		// Looks up the ads object again in case none existed when Start ran.
		if (ads_obj == null) {
			ads_obj = GameObject.FindGameObjectWithTag("ads_obj");
		}

		if (ads_obj != null) {
			ads_obj.SendMessage("buy_remove_ads");
		}

	}

	public void coins_add_pressed(){
		not_enough_panel.SetActive(true);
	}

	public void open_fb_link(){
	}

	/// <summary>
	/// The rocket counter is shown only while the tagged gun reports the rocket launcher as active.
	/// </summary>
	public void switch_gun(){
		Gun gun = GameObject.FindGameObjectWithTag("gun").GetComponent<Gun>();
		if(!gun.is_rocket_launcher){
			rocket_count_left.SetActive(false);
		}else{
			rocket_count_left.SetActive(true);
		}
	}

	public void deactive_ingame_panel(){
		ingame_penel.SetActive(false);
	}

	public void activeate_ingame_panel(){
		// The in-game panel stays hidden until the game_starter component has set once_called.
		if(!this.game_starter.GetComponent<game_starter>().once_called){
			return;
		}

		ingame_penel.SetActive(true);
	}

	public void disbale_ad_panel(){
		adv_obj.SetActive(false);
	}

	public void success_effect_completed(){
		check_is_heyzap_avail();
	}

	public void disbale_out_of_rocket(){
		out_of_rockets.SetActive(false);
	}

	public void enbale_out_of_rocket(){
		current_coins_are.text = PlayerPrefs.GetInt ("total_coins").ToString ();
		out_of_rockets.SetActive (true );

		
	}

    /// <summary>
    /// Turns the native_banner object off and, only when read_date.dev_release is true, asks the
    /// ads object for its custom banner; Hide_Banner does the reverse, and it disposes the custom
    /// banner even when dev_release is false.
    /// </summary>
    public void Show_Banner() {
        if (native_banner != null) {
            native_banner.SetActive(false);
        }
        if (ads_obj != null && read_date.dev_release)
        {
            ads_obj.SendMessage("show_fb_custom_banner");
        }
    }
    public void Hide_Banner() {
        if (native_banner != null) {
            native_banner.SetActive(true);
        }
        if (ads_obj != null)
        {
            ads_obj.SendMessage("dispose_custom_banner");
        }
    }
}
