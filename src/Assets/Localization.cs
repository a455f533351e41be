/*
 * Selects the game language through SmartLocalization and caches translated UI strings in static
 * arrays that other scripts read by index. Awake allocates the arrays, applies the saved language
 * and fills them. change_lang switches the language at runtime, saves the choice and refills the
 * arrays.
 */
using UnityEngine;
using SmartLocalization;

public class Localization : MonoBehaviour {

	/// <summary>
	/// Order matters: the saved "language_game" int indexes this array, so 0 is "en" and 6 is
	/// "zh-CN".
	/// </summary>
	public string[] 	langs			= {"en","ru","it","pt","es","de","zh-CN","ja","id","ko"};
	private int 		language;

	public static string[] text_pred_menu;
	public static string[] text_select_player;
	public static string[] text_start_match;
	public static string[] text_cup;
	public static string[] text_match;

	void Awake () {

		// Each size must cover the highest index select_lang writes into that array. Every Awake
		// replaces the static references with fresh arrays.
		text_pred_menu 			= new string [12];
		text_select_player 		= new string [5];
		text_start_match		= new string[2];
		text_cup				= new string[3];
		text_match				= new string[9];

		// A missing key reads as 0, which gives English; a stored value outside 0–9 throws
		// IndexOutOfRangeException on langs.
		language 				= PlayerPrefs.GetInt ("language_game");

		LanguageManager.Instance.ChangeLanguage(langs[language]);

		select_lang ();

	}

	public void change_lang (int lang){

		// The language changes before the choice is saved, so an out-of-range index throws before
		// anything is stored.
		LanguageManager.Instance.ChangeLanguage (langs[lang]);
		PlayerPrefs.SetInt ("language_game", lang);
		select_lang ();
	}

	/// <summary>
	/// Each slot is filled from a fixed key, and callers read strings by position, so moving a key
	/// to another slot changes what the UI shows there.
	/// </summary>
	public void select_lang(){

		text_pred_menu [0] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_game_comradely");
		text_pred_menu [1] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_game_cup");
		text_pred_menu [2] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_game_elimination");
		text_pred_menu [3] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_options");
		text_pred_menu [4] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_options_language");
		text_pred_menu [5] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_options_sound");
		text_pred_menu [6] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_cup_confirmation_info");
		text_pred_menu [7] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_cup_confirmation_continue");
		text_pred_menu [8] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_cup_confirmation_start_over");
		text_pred_menu [9] 	= LanguageManager.Instance.GetTextValue ("text_pred_menu_cup_confirmation_cancel");
		text_pred_menu [10]	= LanguageManager.Instance.GetTextValue ("Text_rate_game_info");
		text_pred_menu [11]	= LanguageManager.Instance.GetTextValue ("Text_button_rate_game");

		text_select_player [0] 	= LanguageManager.Instance.GetTextValue ("text_select_player_upgrades");
		text_select_player [1] 	= LanguageManager.Instance.GetTextValue ("text_select_player_up_strike");
		text_select_player [2] 	= LanguageManager.Instance.GetTextValue ("text_select_player_up_speed");
		text_select_player [3] 	= LanguageManager.Instance.GetTextValue ("text_select_player_up_jump");
		text_select_player [4] 	= LanguageManager.Instance.GetTextValue ("text_select_player_restore_purchases");

		text_start_match [0]	= LanguageManager.Instance.GetTextValue ("text_start_match_complexity");
		text_start_match [1]	= LanguageManager.Instance.GetTextValue ("text_start_match_round");

		text_cup[0] = LanguageManager.Instance.GetTextValue ("text_cup_reward");
		text_cup[1] = LanguageManager.Instance.GetTextValue ("text_cup_final");
		text_cup[2] = LanguageManager.Instance.GetTextValue ("text_cup_3rd_place");

		text_match[0] = LanguageManager.Instance.GetTextValue ("text_match_paused");
		text_match[1] = LanguageManager.Instance.GetTextValue ("text_match_goal");
		text_match[2] = LanguageManager.Instance.GetTextValue ("text_match_finish");
		text_match[3] = LanguageManager.Instance.GetTextValue ("text_match_Up_to_1_goal");
		text_match[4] = LanguageManager.Instance.GetTextValue ("text_match_You_won");
		text_match[5] = LanguageManager.Instance.GetTextValue ("text_match_You_lose");
		text_match[6] = LanguageManager.Instance.GetTextValue ("text_match_text_game");
		text_match[7] = LanguageManager.Instance.GetTextValue ("text_match_text_goal");
		text_match[8] = LanguageManager.Instance.GetTextValue ("text_match_text_total");


	}

}
