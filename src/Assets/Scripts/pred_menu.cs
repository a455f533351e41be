/*
 * Serializable groups of inspector references and values for the menus: the main menu panels and
 * texts, player selection with upgrades, and the cup bracket. They hold data only, with no
 * behaviour of their own. Fields marked HideInInspector are kept out of the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Sound and music on/off buttons, the options and cup confirmation panels, the language dropdown
/// and the menu's text labels.
/// </summary>
[Serializable]
public class pred_menu
{
    public GameObject panel_button;
    public GameObject Button_sound_on;
    public GameObject Button_music_on;
    public GameObject Button_sound_off;
    public GameObject Button_music_off;
    public GameObject panel_options;
    public GameObject panel_cup_confirmation;
    public Dropdown Dropdown_language_game;
    public Text Text_options;
    public Text Text_language_game;
    public Text Text_sounds_game;
    public Text Text_game_comradely;
    public Text Text_game_cup;
    public Text Text_game_elimination;
    public Text Text_cup_confirmation_info;
    public Text Text_button_continue;
    public Text Text_button_restart;
    public Text Text_button_close;
    
}

/// <summary>
/// Player selection and upgrade data: the current player, upgrade, price, victories and level.
/// Strike, speed and jump each have value and maximum arrays, plus a temp and a load copy of each
/// stat, with progress images and texts to display them.
/// </summary>
[Serializable]
public class SelectPlayer 
{
    [HideInInspector]
    public int id_player;
    [HideInInspector]
    public int id_upgrade;
    [HideInInspector]
    public int price_up;
    [HideInInspector]
    public int player_victories;
    [HideInInspector]
    public int player_level;
    [HideInInspector]
    public int[] victories_for_level; 

    public GameObject panel_flag;
    public GameObject panel_up_buy;
    public GameObject panel_buy_ball;
    public GameObject panel_buy_coin;
    public GameObject[] icon_product_buy;

    [HideInInspector]
    public float[] player_strike;
    [HideInInspector]
    public float[] player_speed;
    [HideInInspector]
    public float[] player_jump;
    [HideInInspector]
    public float[] player_strike_max;
    [HideInInspector]
    public float[] player_speed_max;
    [HideInInspector]
    public float[] player_jump_max;
    [HideInInspector]
    public float player_strike_temp;
    [HideInInspector]
    public float player_speed_temp;
    [HideInInspector]
    public float player_jump_temp;
    [HideInInspector]
    public float player_strike_load;
    [HideInInspector]
    public float player_speed_load;
    [HideInInspector]
    public float player_jump_load;
    public Image[] Image_progress_fill;
    public Image[] Image_progress_max_fill;
    public Image Image_progres_level_fill;
    public Image image_icon_ball_button_buy_ball;
    public Text Text_upgrades;
    public Text text_name_upgrades;
    public Text text_price_up;
    public Text Text_expirians;
    public Text Text_player_level;
    public Text[] Text_number_up;
}

/// <summary>
/// Cup bracket display. The 1_8, 1_4, 1_2, final and 3rd_place rounds each have object, team and
/// score arrays, matching the cup_commatd_score_ PlayerPrefs keys that UI_element.add_money writes
/// for those rounds.
/// </summary>
[Serializable]
public class match_cup
{
    [HideInInspector]
    public int[] reward_cup = new int[] { 1000, 2000, 3000, 5000, 7000, 10000, 15000, 20000 };

    public GameObject panel_match_cup;
    public GameObject button_next;
    public GameObject button_back;
    public GameObject[] obj_1_8;
    public GameObject[] obj_1_4;
    public GameObject[] obj_1_2;
    public GameObject[] obj_final;
    public GameObject[] obj_3rd_place;

    [HideInInspector]
    public int mode_cup_status_load;
    /// <summary>
    /// Same name as the PlayerPrefs stage counter that UI_element.add_money raises by one after
    /// each cup match.
    /// </summary>
    [HideInInspector]
    public int mode_cup_status_stage;
    /// <summary>
    /// Matches the per-stage PlayerPrefs flag that add_money saves as 1 after a win and 0
    /// otherwise.
    /// </summary>
    [HideInInspector]
    public int mode_cup_status_stage_status;
    [HideInInspector]
    public int id_player_cup;
    [HideInInspector]
    public int[] cup_commatd_1_8;
    [HideInInspector]
    public int[] cup_commatd_score_1_8;
    [HideInInspector]
    public int[] cup_commatd_1_4;
    [HideInInspector]
    public int[] cup_commatd_score_1_4;
    [HideInInspector]
    public int[] cup_commatd_1_2;
    [HideInInspector]
    public int[] cup_commatd_score_1_2;
    [HideInInspector]
    public int[] cup_commatd_final;
    [HideInInspector]
    public int[] cup_commatd_score_final;
    [HideInInspector]
    public int[] cup_commatd_3rd_place;
    [HideInInspector]
    public int[] cup_commatd_score_3rd_place;
    /// <summary>
    /// Renderers for the bracket figures, covering the same six body parts that UI_element dresses
    /// on each spawned player.
    /// </summary>
    public SpriteRenderer[] cup_Character_body;
    public SpriteRenderer[] cup_Character_head;
    public SpriteRenderer[] cup_Character_left_hand;
    public SpriteRenderer[] cup_Character_right_hand;
    public SpriteRenderer[] cup_Character_left_shoes;
    public SpriteRenderer[] cup_Character_right_shoes;  
    public Image[] finish_glag;
    public Text Text_reward_money_cup;
    public Text text_cup_3rd_place;
    public Text text_the_final;

  
}
