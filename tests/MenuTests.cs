using System.Globalization;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
	[Fact]
	public void start_shows_the_main_menu_and_the_team_choice_opens_and_closes()
	{
		Game.start();
		string menu = Game.screen();
		Assert.Contains("panel_button/Text_game_comradely: \"Duel\"", menu);
		Assert.Contains("panel_button/Text_game_elimination: \"Elimination\"", menu);
		Assert.Contains("text_player_money: \"0\"", menu);
		Assert.Contains("Text_expirians: \"0/30\"", menu);
		Assert.Contains("Character_1_1: [body_Brazil]", menu);
		Assert.DoesNotContain("Select_player", menu);

		string choice = run("button_pred_menu:0", "show");
		Assert.Contains("Select_player/Text_upgrades: \"Upgrades\"", choice);
		Assert.Contains("panel_flag/flag_Brazil/frame", choice);
		Assert.DoesNotContain("pred_menu/", choice);

		Assert.Contains("pred_menu/panel_button", run("button_Select_player:0", "show"));
	}

	[Fact]
	public void phone_language_is_taken_at_the_first_start_and_a_chosen_language_is_kept()
	{
		CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
		Game.start();
		Assert.Equal(5, PlayerPrefs.GetInt("language_game"));
		Assert.Contains("Text_game_comradely: \"Duel\"", Game.screen());

		Game.start();
		Assert.Contains("Text_game_comradely: \"Duell\"", Game.screen());

		Assert.Contains("Text_game_comradely: \"Дуэль\"", run("select_language_game:1", "show"));
		Game.start();
		Assert.Contains("Text_options: \"Настройки\"", Game.screen());
	}
}
