using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CupTests : Play
{
	static int[] teams() => Enumerable.Range(0, 16).Select(i => PlayerPrefs.GetInt("cup_commatd_1_8_" + i)).ToArray();
	static string flag(string pair, int side) => find(pair).transform.GetChild(0).GetChild(side).GetComponent<Image>().sprite.name;
	static string score(string pair, int side) => find(pair).transform.GetChild(1).GetChild(side).GetComponent<Text>().text;
	static string bracket() => string.Join("\n", Game.screen().Split('\n').Where(l => l.Contains("cup_info")));

	// From the bracket: the user's next match, won or lost 1:0, then back to the menu.
	static void play(bool win)
	{
		run("button_cup:1");
		kick_off(true);
		shoot(win);
		to_full_time();
		run("button_paused:2", "wait:4");
	}

	static void start_cup()
	{
		Game.start();
		run("button_pred_menu:1", "button_Select_player:1", "button_cup:2");
	}

	[Fact]
	public void cups_open_in_turn_and_a_cup_draws_the_user_once_against_a_shown_opponent()
	{
		PlayerPrefs.SetInt("id_player", 4);
		Game.start();
		run("button_pred_menu:1", "button_Select_player:1");
		Transform cups = find("panel_match_cup").transform;
		Assert.Equal(new[] { "1000", "2000", "3000", "5000", "7000", "10000", "15000", "20000" },
			Enumerable.Range(0, 8).Select(i => cups.GetChild(i).GetChild(3).GetChild(1).GetComponent<Text>().text));
		Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(i => cups.GetChild(i).GetComponent<Button>().enabled));
		run("button_cup:4");
		Assert.Equal((0, true), (PlayerPrefs.GetInt("cup_start"), shown("select_cup")));

		run("button_cup:2");
		Assert.Equal(1, teams().Count(t => t == 4));
		int cell = PlayerPrefs.GetInt("cell_player"), enemy = PlayerPrefs.GetInt("cell_enemy");
		Assert.Equal((4, cell ^ 1), (teams()[cell], enemy));
		Assert.Equal("green", find("obj_1_8_" + cell / 2).GetComponent<Image>().color.ToString());
		Assert.Single(Enumerable.Range(0, 8), i => find("obj_1_8_" + i).GetComponent<Image>().color == Color.green);
		Assert.Equal("flag_" + Scenes.teams[teams()[enemy]], flag("obj_1_8_" + cell / 2, enemy % 2));

		run("button_cup:1");
		Assert.True(shown("start_match"));
		Assert.Equal("flag_" + Scenes.teams[teams()[enemy]], find("start_match_flag_right").GetComponent<Image>().sprite.name);

		PlayerPrefs.SetInt("mode_cup_status_1", 1);
		PlayerPrefs.SetInt("cup_start", 0);
		Game.start();
		run("button_pred_menu:1", "button_Select_player:1");
		Assert.True(find("panel_match_cup").transform.GetChild(1).GetComponent<Button>().enabled);
	}

	[Fact]
	public void a_won_stage_is_scored_played_out_moved_on_and_kept()
	{
		start_cup();
		int cell = PlayerPrefs.GetInt("cell_player");
		int other = cell / 2 == 7 ? 6 : 7;
		PlayerPrefs.SetInt("cup_commatd_score_1_8_" + other * 2, 5);
		PlayerPrefs.SetInt("cup_commatd_score_1_8_" + (other * 2 + 1), 5);
		int[] drawn = teams();
		play(true);

		Assert.True(shown("cup_info"));
		Assert.Equal((cell % 2 == 0 ? "1" : "0", cell % 2 == 0 ? "0" : "1"), (score("obj_1_8_" + cell / 2, 0), score("obj_1_8_" + cell / 2, 1)));
		int[] scores = Enumerable.Range(0, 16).Select(i => PlayerPrefs.GetInt("cup_commatd_score_1_8_" + i)).ToArray();
		Assert.All(scores, s => Assert.InRange(s, 0, 10));
		Assert.NotEqual(scores[other * 2], scores[other * 2 + 1]);
		for (int pair = 0; pair < 8; pair++)
		{
			Assert.Equal("" + scores[pair * 2], score("obj_1_8_" + pair, 0));
			int winner = drawn[scores[pair * 2] > scores[pair * 2 + 1] ? pair * 2 : pair * 2 + 1];
			Assert.Equal("flag_" + Scenes.teams[winner], flag("obj_1_4_" + pair / 2, pair % 2));
		}
		Assert.Equal(Color.green, find("obj_1_4_" + cell / 4).GetComponent<Image>().color);
		Assert.Equal((cell / 2, cell / 2 ^ 1), (PlayerPrefs.GetInt("cell_player"), PlayerPrefs.GetInt("cell_enemy")));

		string seen = bracket();
		Game.start();
		run("button_pred_menu:1");
		Assert.True(shown("panel_cup_confirmation"));
		run("button_cup_confirmation:0");
		Assert.Equal(seen, bracket());
	}

	[Fact]
	public void a_user_knocked_out_in_the_first_round_is_sixteenth_with_no_reward()
	{
		start_cup();
		play(false);
		Assert.Equal("16-th Place!", text("Text_place"));
		Assert.Equal("0", text("Text_reward_money_cup"));
		run("button_end_cup");
		Assert.Equal(0, PlayerPrefs.GetInt("pl_money"));
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("cup_start"), PlayerPrefs.GetInt("mode_cup_status_1")));
		Assert.True(shown("pred_menu"));
	}

	[Fact]
	public void a_cup_won_pays_its_reward_and_opens_the_next_cup()
	{
		start_cup();
		for (int stage = 0; stage < 4; stage++) play(true);
		Assert.Equal("1-st Place!", text("Text_place"));
		Assert.Equal("1000", text("Text_reward_money_cup"));
		Assert.Equal("flag_Brazil", find("finish_glag_0").GetComponent<Image>().sprite.name);
		Assert.DoesNotContain(99, new[] { 0, 1 }.Select(i => PlayerPrefs.GetInt("cup_commatd_score_3rd_place_" + i)));
		int money = PlayerPrefs.GetInt("pl_money");
		Assert.Equal(50 + 100 + 150 + 200 + 40, money);

		run("button_end_cup");
		Assert.Equal(money + 1000, PlayerPrefs.GetInt("pl_money"));
		Assert.True(find("panel_match_cup").transform.GetChild(1).GetComponent<Button>().enabled);
	}

	[Fact]
	public void a_user_who_loses_the_semi_final_plays_for_third_place()
	{
		start_cup();
		play(true);
		play(true);
		play(false);
		Assert.Equal(Color.green, find("obj_3rd_place_0").GetComponent<Image>().color);
		play(true);
		Assert.Equal("3-rd Place!", text("Text_place"));
		Assert.Equal("333", text("Text_reward_money_cup"));
		Assert.DoesNotContain(99, new[] { 0, 1 }.Select(i => PlayerPrefs.GetInt("cup_commatd_score_final_" + i)));
	}

	[Fact]
	public void starting_over_a_cup_under_way_clears_it()
	{
		start_cup();
		Game.start();
		run("button_pred_menu:1", "button_cup_confirmation:1");
		Assert.Equal(0, PlayerPrefs.GetInt("cup_start"));
		Assert.True(shown("Select_player"));
		Assert.False(shown("panel_cup_confirmation"));
	}
}
