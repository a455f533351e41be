using System.Globalization;
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void start_shows_the_main_menu_and_the_team_choice_opens_and_closes()
	{
		Game.start();
		string menu = Game.screen();
		// Game.screen lists each shown object by path with its text in quotes or its sprite in
		// brackets.
		Assert.Contains("panel_button/Text_game_comradely: \"Duel\"", menu);
		Assert.Contains("panel_button/Text_game_elimination: \"Elimination\"", menu);
		Assert.Contains("text_player_money: \"0\"", menu);
		Assert.Contains("Text_expirians: \"0/30\"", menu);
		Assert.Contains("Character_1_1: [body_Brazil]", menu);
		Assert.DoesNotContain("Select_player", menu);
		Assert.Equal(AdmobAd.AdLayout.TopCenter, AdmobAd.Instance().banner_layout);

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
		// The phone's German sets language 5 at the first start, while the first screen is still
		// English; German shows from the next start on.
		Game.start();
		Assert.Equal(5, PlayerPrefs.GetInt("language_game"));
		Assert.Contains("Text_game_comradely: \"Duel\"", Game.screen());

		Game.start();
		Assert.Contains("Text_game_comradely: \"Duell\"", Game.screen());

		// A language chosen in the menu applies at once and is kept over a restart.
		Assert.Contains("Text_game_comradely: \"Дуэль\"", run("select_language_game:1", "show"));
		Game.start();
		Assert.Contains("Text_options: \"Настройки\"", Game.screen());
	}

	[Fact]
	public void a_chosen_team_is_marked_shown_with_its_stats_and_kept()
	{
		Game.start();
		run("button_pred_menu:0", "select_flag:3", "wait:2");
		Transform italy = find("flag_Italy").transform;
		Assert.True(italy.GetChild(0).gameObject.activeSelf);
		// The chosen flag is scaled to 1.1 and its first child is shown as a mark; the other flags
		// lose the mark.
		Assert.Equal(1.1f, italy.localScale.x);
		Assert.False(find("flag_Brazil").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("head_Italy", find("Character_1_0").GetComponent<SpriteRenderer>().sprite.name);
		// Italy's three stat bars, compared to 2 decimal places.
		Assert.Equal(0.49f, find("Image_progress_fill_0").GetComponent<Image>().fillAmount, 2);
		Assert.Equal(0.5f, find("Image_progress_fill_1").GetComponent<Image>().fillAmount, 2);
		Assert.Equal(0.35f, find("Image_progress_fill_2").GetComponent<Image>().fillAmount, 2);

		Game.start();
		Assert.True(find("flag_Italy").transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal("body_Italy", find("Character_1_1").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void an_upgrade_takes_its_price_and_raises_the_bar()
	{
		PlayerPrefs.SetInt("pl_money", 120);
		Game.start();
		run("button_pred_menu:0", "upgrade_buy:0");
		Assert.Equal("Strike", text("text_name_upgrades"));
		Assert.Equal("50", text("text_price_up"));
		run("upgrade_buy:99", "wait:2");
		// 120 − 50 = 70; the next level of the same upgrade costs 150.
		Assert.Equal(70, PlayerPrefs.GetInt("pl_money"));
		Assert.Equal("1/10", text("Text_number_up_0"));
		Assert.False(shown("panel_up_buy"));
		Assert.Equal(0.35f, find("Image_progress_fill_0").GetComponent<Image>().fillAmount, 2);
		run("upgrade_buy:0");
		Assert.Equal("150", text("text_price_up"));
	}

	[Fact]
	public void purchases_without_the_money_or_past_10_of_10_are_refused()
	{
		PlayerPrefs.SetInt("pl_money", 40);
		// With this key at 10, upgrade 1 is refused further down, while upgrade 0 still reads
		// 0/10.
		PlayerPrefs.SetInt("player_up_1_0", 10);
		Game.start();
		// 40 is below the price of 50, so the coin panel opens and nothing is taken.
		run("button_pred_menu:0", "upgrade_buy:0", "upgrade_buy:99");
		Assert.True(shown("panel_buy_coin"));
		Assert.Equal(40, PlayerPrefs.GetInt("pl_money"));
		Assert.Equal("0/10", text("Text_number_up_0"));

		find("panel_buy_coin").SetActive(false);
		run("buy_select_ball:2");
		Assert.True(shown("panel_buy_coin"));
		Assert.Equal(0, PlayerPrefs.GetInt("buy_ball2"));
		Assert.Equal(0, PlayerPrefs.GetInt("select_ball"));

		find("panel_up_buy").SetActive(false);
		run("upgrade_buy:1");
		// Upgrade 1 is already at 10, so its buy panel stays closed.
		Assert.False(shown("panel_up_buy"));
	}

	[Fact]
	public void a_bought_ball_is_marked_selected_and_played_with()
	{
		PlayerPrefs.SetInt("pl_money", 1000);
		Game.start();
		run("button_pred_menu:0", "buy_select_ball:2");
		// Ball 2 takes all 1000; its label turns to "---" while ball 1 still shows its price.
		Assert.Equal(0, PlayerPrefs.GetInt("pl_money"));
		Assert.Equal("---", find("ball_2").transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
		Assert.Equal("1000", find("ball_1").transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
		Assert.Equal("ball_2", find("image_icon_ball_button_buy_ball").GetComponent<Image>().sprite.name);

		// Selecting a ball that is already bought charges nothing and opens no coin panel.
		run("buy_select_ball:0", "buy_select_ball:2");
		Assert.False(shown("panel_buy_coin"));
		Assert.Equal(2, PlayerPrefs.GetInt("select_ball"));

		run("button_Select_player:1", "start_match_button:0");
		Assert.Equal("ball_2", find("ball").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void the_store_answers_unpaid_and_restores_nothing()
	{
		Game.start();
		run("button_pred_menu:0", "button_Select_player:2");
		Assert.True(shown("panel_buy_coin"));
		string log = printed("buy_button:0", "buy_button:1", "buy_button:2", "buy_button:3");
		// Splitting on the phrase gives one more piece than it occurs, so four failed buttons give
		// 5 pieces.
		Assert.Equal(4, log.Split("Purchase failed").Length - 1);
		Assert.Equal(0, PlayerPrefs.GetInt("pl_money"));
		Assert.Equal(0, PlayerPrefs.GetInt("no_ads"));
		Assert.True(shown("button_buy_no_ads"));

		Assert.DoesNotContain("Transaction restored:", printed("buy_button:4"));
		Assert.Equal(0, PlayerPrefs.GetInt("pl_money"));
	}

	[Fact]
	public void paid_coins_are_added_and_paid_no_ads_hides_every_ad()
	{
		Game.start();
		run("button_pred_menu:0", "button_Select_player:2");
		// The store answers paid only for SKUs marked here.
		OpenIAB.mark_bought(Billing.SKU_money_7500);
		OpenIAB.mark_bought(Billing.SKU_noADS);
		run("buy_button:0", "buy_button:3");
		Assert.Equal(7500, PlayerPrefs.GetInt("pl_money"));
		Assert.False(shown("button_buy_no_ads"));

		Game.start();
		// After no-ads is bought no banner is placed at all, in the menu or in a paused match.
		Assert.Null(AdmobAd.Instance().banner_layout);
		run("button_Select_player:1", "start_match_button:0", "button_paused:0");
		Assert.Null(AdmobAd.Instance().banner_layout);
		Assert.False(AdmobAd.Instance().banner_shown);
	}

	[Fact]
	public void sound_and_music_switch_off_and_stay_off()
	{
		Game.start();
		run("button_pred_menu:4", "button_pred_menu:5");
		Assert.True(AudioListener.pause);
		Assert.True(shown("Button_sound_off"));
		Assert.False(shown("Button_music_on"));
		Assert.False(shown("music_game"));

		Game.start();
		Assert.True(AudioListener.pause);
		Assert.True(shown("Button_music_off"));
		run("button_pred_menu:0", "button_Select_player:1", "start_match_button:0");
		Assert.False(shown("music_game"));
		Assert.True(AudioListener.pause);

		Game.start();
		run("button_pred_menu:4", "button_pred_menu:5");
		Assert.False(AudioListener.pause);
		Assert.True(shown("music_game"));
	}

	[Fact]
	public void the_rate_panel_asks_a_winner_until_rated_or_put_off_for_ten_starts()
	{
		Game.start();
		Assert.False(shown("panel_game_rate"));
		PlayerPrefs.SetInt("player_victories", 1);
		Game.start();
		Assert.True(shown("panel_game_rate"));
		run("button_rate_game:4", "wait:1");
		// 4 of 5 stars fills 4 / 5 = 0.8.
		Assert.Equal(0.8f, find("Image_stars_fill").GetComponent<Image>().fillAmount, 2);

		// Button 7 puts the panel off for the next 10 starts; it shows again at the 11th.
		run("button_rate_game:7");
		Assert.False(shown("panel_game_rate"));
		for (int i = 0; i < 10; i++)
		{
			Game.start();
			Assert.False(shown("panel_game_rate"));
		}
		Game.start();
		Assert.True(shown("panel_game_rate"));

		// After button 6 opens the store page, the panel does not come back.
		Assert.Contains("OpenURL market://details?id=com.JALDERA.Football", printed("button_rate_game:6"));
		Assert.False(shown("panel_game_rate"));
		Game.start();
		Assert.False(shown("panel_game_rate"));
		Assert.Contains("OpenURL market://search?q=pub:BrameVio", printed("button_pred_menu:3"));
	}

	[Fact]
	public void the_duel_difficulty_cycles_and_is_kept()
	{
		start_duel();
		int stars() => Enumerable.Range(0, 3).Count(i => shown("image_complexity_" + i));
		Assert.Equal(1, stars());
		foreach (int expected in new[] { 2, 3, 1, 2 })
		{
			run("start_match_button:2");
			Assert.Equal(expected, stars());
		}
		// The stored value is stars minus one: the presses end on 2 stars, saved as 1 and shown
		// again at the next start.
		Assert.Equal(1, PlayerPrefs.GetInt("complexity_0"));
		start_duel();
		Assert.Equal(2, stars());
	}
}
