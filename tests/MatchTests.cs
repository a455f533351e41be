using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : Play
{
	static string sprite(string name) => find(name).GetComponent<Image>().sprite.name;
	/// <summary>
	/// Within 0.1 units counts as on the spot, since physics leaves positions slightly off exact
	/// values.
	/// </summary>
	static bool on(string spot, Component c) => Vector2.Distance(find(spot).transform.position, c.transform.position) < 0.1f;

	static void run_until(System.Func<bool> done, float seconds)
	{
		// Stops when done holds or after seconds / Engine.step frames, whichever comes first; it
		// does not fail by itself, so callers assert afterwards.
		for (int i = 0; i < seconds / Engine.step && !done(); i++) Engine.frame();
	}

	[Fact]
	public void a_duel_counts_down_and_both_players_play_the_ball()
	{
		start_duel();
		string opponent = sprite("start_match_flag_right");
		run("start_match_button:0");
		Assert.Equal("test", Engine.scene_name);
		Assert.Equal("2", text("text_time_to_start"));
		run("wait:1.5");
		Assert.Equal("GO!", text("text_time_to_start"));
		Assert.Equal("flag_Brazil", sprite("flag_command_left"));
		Assert.Equal(opponent, sprite("flag_command_right"));
		Assert.Equal("head_Brazil", me.Head.sprite.name);
		// The computer's head follows from its flag by swapping the prefix, as flag_Brazil gives
		// head_Brazil.
		Assert.Equal(opponent.Replace("flag_", "head_"), computer.Head.sprite.name);

		run("wait:1");
		Assert.False(shown("text_time_to_start"));
		Assert.True(me.groundet && computer.groundet);
		float x = me.transform.position.x;
		run("press:Right", "press:Kick");
		run_until(() => ball.velocity.x > 10, 3);
		Assert.True(me.transform.position.x > x + 2);
		Assert.True(ball.velocity.x > 10);
		// After the user's kick the ball has to come back fast to the left, so the computer plays
		// it too.
		run_until(() => ball.velocity.x < -10, 5);
		Assert.True(ball.velocity.x < -10);

		run("release:Right", "release:Kick", "wait:1", "press:Jump", "wait:0.2");
		Assert.False(me.groundet);
		// A y above -1.9 shows that the jump lifted the player off the ground.
		Assert.True(me.transform.position.y > -1.9f);

		// The opponent is never the player's own team, a team from the middle of the list included.
		Game.start();
		menu screen = Engine.find<menu>().First();
		screen.select_flag(5);
		for (int i = 0; i < 2000; i++)
		{
			// i % 2 * 2 alternates buttons 0 and 2; 2000 draws make a chance repeat of team 5 as
			// opponent very likely to show up.
			screen.button_pred_menu(i % 2 * 2);
			Engine.frame();
			Assert.NotEqual(5, PlayerPrefs.GetInt("CommandRight"));
		}
	}

	[Fact]
	public void the_computer_is_as_strong_as_the_difficulty_round_or_cup_stage()
	{
		PlayerPrefs.SetInt("complexity_0", 2);
		Game.start();
		run("button_pred_menu:0", "button_Select_player:1", "start_match_button:0", "wait:1");
		// Difficulty 2 gives these computer values; the user's own strike stays 632.
		Assert.Equal((670f, 7.5f, 1100f), (computer.strike, computer.max_speed_move_player, computer.power_jump));
		Assert.Equal(632f, me.strike);

		PlayerPrefs.SetInt("mode_elimination_round", 4);
		Game.start();
		run("button_pred_menu:2", "button_Select_player:1", "start_match_button:0", "wait:1");
		// Elimination round 4 plays at Normal with weaker values than round 12, which plays at
		// Hard.
		Assert.Equal((628f, 6f, 1060f), (computer.strike, computer.max_speed_move_player, computer.power_jump));
		Assert.Equal(AI_player.Complexity.Normal, computer.GetComponent<AI_player>().ComplexityAI);

		PlayerPrefs.SetInt("mode_elimination_round", 12);
		Game.start();
		run("button_pred_menu:2", "button_Select_player:1", "start_match_button:0", "wait:1");
		Assert.Equal((700f, 8f, 1200f), (computer.strike, computer.max_speed_move_player, computer.power_jump));
		Assert.Equal(AI_player.Complexity.Hard, computer.GetComponent<AI_player>().ComplexityAI);
	}

	[Fact]
	public void a_goal_counts_for_the_side_whose_gate_it_is_not_and_puts_everyone_back()
	{
		start_duel();
		kick_off(true);
		shoot(true);
		Assert.Equal("GOAL!", text("text_time_to_start"));
		Assert.Equal(("1", "0"), (text("text_score_command_left"), text("text_score_command_right")));
		// After a goal into the right gate the ball is placed on the right spot, and after one
		// into the left gate on the left, so the side that let the goal in kicks off.
		Assert.True(on("spawn_ball_right", ball) && on("spawn_player_left", me) && on("spawn_player_right", computer));

		while (ball.isKinematic) Engine.frame();
		shoot(false);
		Assert.Equal(("1", "1"), (text("text_score_command_left"), text("text_score_command_right")));
		Assert.True(on("spawn_ball_left", ball));
	}

	[Fact]
	public void a_user_who_does_not_move_for_ten_seconds_is_put_back_on_the_spot()
	{
		start_duel();
		kick_off(true);
		// About 9 s after the last move the player is still away from the spot; 1.5 s later, past
		// 10 s, it has been put back. The last argument compares to 1 decimal place.
		run("press:Right", "wait:0.5", "release:Right", "wait:9");
		Assert.NotEqual(find("spawn_player_left").transform.position.x, me.transform.position.x, 1);
		run("wait:1.5");
		Assert.Equal(find("spawn_player_left").transform.position.x, me.transform.position.x, 1);
	}

	[Fact]
	public void a_won_duel_pays_its_difficulty_and_goals_and_adds_victories()
	{
		// Difficulty 1 pays 250 and one goal pays 10, so a 1:0 win adds 250 + 10 = 260 to a start
		// of 0.
		PlayerPrefs.SetInt("complexity_0", 1);
		start_duel();
		string opponent = sprite("start_match_flag_right");
		kick_off(true);
		Assert.False(AdmobAd.Instance().banner_shown);
		shoot(true);
		to_full_time();
		Assert.Equal("You won!", text("text_info_finish"));
		Assert.Equal("1:0", text("text_finish_score"));
		Assert.Equal(("flag_Brazil", opponent), (sprite("finish_flag_left"), sprite("finish_flag_right")));
		Assert.Equal(new[] { "250", "10", "260" }, Enumerable.Range(0, 3).Select(i => text("text_finish_add_" + i)));
		Assert.False(shown("Panel_control"));
		Assert.Equal(260, PlayerPrefs.GetInt("pl_money"));
		Assert.Equal(2, PlayerPrefs.GetInt("player_victories"));
		// One interstitial after a win; a lost duel shows none.
		Assert.Equal(1, AdmobAd.Instance().interstitials_shown);

		run("button_paused:2", "wait:2");
		Assert.Equal("menu", Engine.scene_name);
		Assert.Equal("260", text("text_player_money"));
		Assert.Equal("2/30", text("Text_expirians"));
	}

	[Fact]
	public void a_lost_duel_pays_only_goals_and_adds_no_victory()
	{
		start_duel();
		kick_off(true);
		shoot(false);
		to_full_time();
		Assert.Equal("You lost!", text("text_info_finish"));
		Assert.Equal("0:1", text("text_finish_score"));
		Assert.Equal(0, PlayerPrefs.GetInt("pl_money"));
		Assert.Equal(0, PlayerPrefs.GetInt("player_victories"));
		Assert.Equal(0, AdmobAd.Instance().interstitials_shown);
	}

	[Fact]
	public void a_draw_at_full_time_goes_to_a_golden_goal()
	{
		start_duel();
		kick_off(true);
		// 90.5 s passes the 90 s of play at 0:0, so the finish panel is held back for a golden
		// goal.
		run("wait:90.5");
		Assert.Equal("Golden goal!", text("text_time_to_start"));
		Assert.False(shown("panel_finish"));
		while (ball.isKinematic) Engine.frame();
		shoot(true);
		to_full_time();
		Assert.Equal("You won!", text("text_info_finish"));
		Assert.Equal("1:0", text("text_finish_score"));
	}

	[Fact]
	public void pause_stops_time_and_the_match_restarts_or_returns_to_the_menu()
	{
		start_duel();
		kick_off(false);
		run("wait:2", "button_paused:0");
		Assert.Equal(0, Time.timeScale);
		Assert.True(shown("panel_paused"));
		Assert.True(AdmobAd.Instance().banner_shown);
		(string time, Vector3 at) = (text("text_time_match"), ball.transform.position);
		run("wait:3");
		// With timeScale at 0 the clock text and the ball do not change over 3 s.
		Assert.Equal((time, at), (text("text_time_match"), ball.transform.position));

		run("button_paused:0", "wait:2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(shown("panel_paused"));
		Assert.False(AdmobAd.Instance().banner_shown);
		Assert.NotEqual(time, text("text_time_match"));

		// Button 1 restarts the same scene, with the clock back at 0 and the countdown shown.
		run("button_paused:0", "button_paused:1");
		Assert.Equal(("test", 1f), (Engine.scene_name, Time.timeScale));
		Assert.Equal("0", text("text_time_match"));
		Assert.True(shown("text_time_to_start"));

		run("button_paused:0", "button_paused:2");
		Assert.Equal(("menu", 1f), (Engine.scene_name, Time.timeScale));
	}

	[Fact]
	public void elimination_rounds_go_up_with_wins_and_back_to_zero_on_a_loss()
	{
		Game.start();
		run("button_pred_menu:2", "button_Select_player:1");
		kick_off(true);
		shoot(true);
		to_full_time();
		Assert.Equal(1, PlayerPrefs.GetInt("mode_elimination_round"));
		// A won elimination round pays 110 and moves the round on; a loss sets the round to 0 and
		// pays nothing.
		Assert.Equal(110, PlayerPrefs.GetInt("pl_money"));

		run("button_paused:2");
		Assert.True(shown("start_match"));
		Assert.False(shown("pred_menu"));
		Assert.Equal("Elimination\nRound 2", text("Text_name_match"));
		kick_off(true);
		shoot(false);
		to_full_time();
		Assert.Equal(0, PlayerPrefs.GetInt("mode_elimination_round"));
		Assert.Equal(110, PlayerPrefs.GetInt("pl_money"));

		run("button_paused:2");
		Assert.True(shown("pred_menu"));
		Assert.Equal("Elimination", text("Text_game_elimination"));
	}
}
