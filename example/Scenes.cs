// The host's part of the scene files: builds the scenes "menu" (0) and "test" (1) in code, as Unity would load them.
// Sprites and sounds are blank placeholders named after what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Scenes
{
	/// <summary>
	/// One name per CommandFlag in declaration order; placeholders and the menu's flag images are
	/// built in this same order.
	/// </summary>
	public static readonly string[] teams = Enum.GetNames(typeof(UI_element.CommandFlag));
	/// <summary>
	/// Sets both the number of shop entries in the menu and the length of the ball's sprite array
	/// in the test scene, so shop entry i and sprite ball_i match.
	/// </summary>
	public const int balls = 6;
	// The scene file's click wiring of the buttons that a script turns off: button → the click it makes.
	public static readonly Dictionary<Button, string> clicks = new();

	public static void register()
	{
		Engine.register_scene("menu", menu);
		Engine.register_scene("test", test);
	}

	/// <summary>
	/// The parent is set with local coordinates kept, so x and y are relative to it; ui gives a
	/// RectTransform. Children of an inactive object stay out of screen.
	/// </summary>
	static GameObject add(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true, bool ui = true)
	{
		var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.transform.localPosition = new Vector2(x, y);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Text defaults to empty, and screen skips empty texts, so such a label shows nothing until a
	/// script writes to it.
	/// </summary>
	static GameObject text(string name, GameObject parent, string value = "", bool active = true)
	{
		GameObject g = add(name, parent, active: active);
		g.AddComponent<Text>().text = value;
		return g;
	}

	static GameObject image(string name, GameObject parent, string sprite, bool active = true)
	{
		GameObject g = add(name, parent, active: active);
		g.AddComponent<Image>().sprite = new Sprite(sprite);
		return g;
	}

	/// <summary>
	/// A world object with a SpriteRenderer; a null sprite name leaves the renderer empty so screen
	/// lists nothing for it, and a null parent makes it a root.
	/// </summary>
	static GameObject sprite(string name, GameObject parent, string sprite, float x = 0, float y = 0)
	{
		GameObject g = add(name, parent, x, y, ui: false);
		g.AddComponent<SpriteRenderer>().sprite = sprite == null ? null : new Sprite(sprite);
		return g;
	}

	static void each(int count, Action<int> make) { for (int i = 0; i < count; i++) make(i); }

	// A character: six part renderers named prefix_0..5 (head, body, hands, shoes), or by part name.
	static GameObject character(string name, GameObject parent, float x, float y, Func<int, string> part_name)
	{
		// The six part objects start without sprites, so screen shows nothing for them until a
		// script assigns one.
		GameObject g = add(name, parent, x, y, ui: false);
		g.AddComponent<Animator>();
		each(6, i => sprite(part_name(i), g, null));
		return g;
	}

	/// <summary>
	/// One sprite per team in teams order, named kind_team, so the array index follows the
	/// CommandFlag order.
	/// </summary>
	static Sprite[] placeholders(string kind) => teams.Select(t => new Sprite(kind + "_" + t)).ToArray();

	static PlayerSprite player_sprite() => new PlayerSprite
	{
		Head = placeholders("head"), Body = placeholders("body"), LeftHand = placeholders("left_hand"),
		RightHand = placeholders("right_hand"), LeftShoes = placeholders("left_shoes"), RightShoes = placeholders("right_shoes"),
	};

	// The scene file's references: a field of a script points at the object of the same name (an array field at
	// name_0, name_1, ...); the game's [Serializable] classes are wired the same way; a sound is a placeholder clip.
	static void wire(object target)
	{
		// Collected once per call; pick takes the first object of a name in this list, so when two
		// objects share a name, as button_menu does in the test scene, only one can be wired.
		List<GameObject> all = Engine.objects();
		// Only public instance fields are wired; private fields keep whatever the script gives
		// them.
		foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type t = f.FieldType;
			// Arrays are filled by probing name_0, name_1, ... and stopping at the first index
			// with no object or no matching component: Image_progress_fill_0 to _2 in the menu
			// give an array of three; with no name_0 the field keeps its value.
			if (t.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(t.GetElementType()))
			{
				object[] found = Enumerable.Range(0, 99).Select(i => pick(all, f.Name + "_" + i, t.GetElementType())).TakeWhile(o => o != null).ToArray();
				if (found.Length == 0) continue;
				// A typed array is needed because the probe yields object[], which cannot be
				// stored in a field such as Image[].
				var array = Array.CreateInstance(t.GetElementType(), found.Length);
				Array.Copy(found, array, found.Length);
				f.SetValue(target, array);
			}
			else if (t == typeof(AudioClip)) f.SetValue(target, new AudioClip(f.Name));
			else if (typeof(UnityEngine.Object).IsAssignableFrom(t)) f.SetValue(target, pick(all, f.Name, t) ?? f.GetValue(target));
			else if (t.Assembly == typeof(menu).Assembly && t.IsClass)
			{
				// An existing instance is kept and wired in place; a null one is first created
				// with its parameterless constructor.
				object inner = f.GetValue(target) ?? Activator.CreateInstance(t);
				wire(inner);
				f.SetValue(target, inner);
			}
		}
	}

	static object pick(List<GameObject> all, string name, Type type)
	{
		// Exact name match; a GameObject field gets the object itself, any other type its
		// component, which is null when the object lacks it.
		GameObject g = all.FirstOrDefault(o => o.name == name);
		return g == null ? null : type == typeof(GameObject) ? g : g.GetComponent(type);
	}

	static void menu()
	{
		// AddComponent on an active object hands each script to Engine.awake at once, so menu and
		// Localization go there before the rest of the scene exists and before wire runs.
		GameObject scripts = add("menu", ui: false);
		var m = scripts.AddComponent<menu>();
		scripts.AddComponent<Localization>();
		scripts.AddComponent<AudioSource>();
		var billing = add("Billing", ui: false).AddComponent<Billing>();
		add("music_game", ui: false).AddComponent<AudioSource>();

		GameObject world = add("world", ui: false);
		// Index i takes its x from the array: point 3 stands at (0, -2).
		each(4, i => add("points_Character_anim_" + i, world, new[] { -6f, -2f, 2f, 0f }[i], -2, ui: false));
		each(4, i => add("point_pedestal_" + i, world, new[] { 0f, -2f, 2f, 5f }[i], new[] { 0f, -0.5f, -1f, -2f }[i], ui: false));
		character("Character_anim_1", world, -6, -2, i => "Character_1_" + i);
		character("Character_anim_2", world, 8, -2, i => "Character_2_" + i);

		GameObject canvas = add("Canvas");
		GameObject player = add("player_panel", canvas);
		image("money", player, "coin");
		text("text_player_money", player);
		image("Image_progres_level_fill", player, "level_bar");
		text("Text_player_level", player);
		text("Text_expirians", player);
		GameObject top = add("top_panel", canvas);
		image("button_return", top, "button_return");
		image("button_buy_coin", top, "button_buy_coin");

		// Built inactive: everything under it is hidden from screen until a script activates the
		// panel.
		GameObject pred = add("pred_menu", canvas, active: false);
		GameObject buttons = add("panel_button", pred);
		text("Text_game_comradely", buttons);
		text("Text_game_cup", buttons);
		text("Text_game_elimination", buttons);
		image("button_more_games", buttons, "button_more_games");
		GameObject options = add("panel_options", pred);
		text("Text_options", options);
		text("Text_language_game", options);
		add("Dropdown_language_game", options).AddComponent<Dropdown>();
		text("Text_sounds_game", options);
		image("Button_sound_on", options, "sound_on");
		image("Button_sound_off", options, "sound_off");
		image("Button_music_on", options, "music_on");
		image("Button_music_off", options, "music_off");
		GameObject confirm = add("panel_cup_confirmation", pred, active: false);
		text("Text_cup_confirmation_info", confirm);
		text("Text_button_continue", confirm);
		text("Text_button_restart", confirm);
		text("Text_button_close", confirm);
		GameObject rate = add("panel_game_rate", canvas, active: false);
		text("Text_rate_game_info", rate);
		// Starts empty; once its panel is shown, screen prints it with " fill 0.00".
		image("Image_stars_fill", rate, "stars").GetComponent<Image>().fillAmount = 0;
		text("Text_button_rate_game", rate);

		GameObject select = add("Select_player", canvas);
		text("Text_upgrades", select);
		GameObject flags = add("panel_flag", select);
		// Each flag_team image gets an inactive child image named frame; the inner call returns
		// the flag, which becomes the frame's parent.
		foreach (string team in teams) image("frame", image("flag_" + team, flags, "flag_" + team), "flag_frame", false);
		each(3, i => image("Image_progress_max_fill_" + i, select, "bar_max"));
		each(3, i => image("Image_progress_fill_" + i, select, "bar"));
		each(3, i => text("Text_number_up_" + i, select));
		image("image_icon_ball_button_buy_ball", select, "ball_0");
		GameObject ball_shop = add("panel_buy_ball", select);
		// Shop entries ball_0 to ball_5, each with a price label of 1000 and an icon named after
		// its ball sprite.
		each(balls, i =>
		{
			GameObject b = add("ball_" + i, ball_shop);
			text("price", add("price_tag", b), "1000");
			image("icon", b, "ball_" + i);
		});
		image("button_close", ball_shop, "button_close");
		GameObject up_buy = add("panel_up_buy", select, active: false);
		each(3, i => image("icon_product_buy_" + i, up_buy, new[] { "icon_strike", "icon_speed", "icon_jump" }[i]));
		text("text_name_upgrades", up_buy);
		text("text_price_up", up_buy);
		GameObject coins = add("panel_buy_coin", select, active: false);
		each(3, i => image("coins_" + i, coins, new[] { "money_7500", "money_45k", "money_105k" }[i]));
		image("button_buy_no_ads", coins, "no_ads");
		text("Text_return_purchases", add("button_restores", coins));

		GameObject start = add("start_match", canvas, active: false);
		text("Text_name_match", start);
		image("start_match_flag_left", start, "flag");
		image("start_match_flag_right", start, "flag");
		GameObject complexity = add("complexity", start);
		text("Text_complexity", complexity);
		each(3, i => image("image_complexity_" + i, complexity, "star"));

		GameObject cup = add("match_cup", canvas, active: false);
		GameObject select_cup = add("select_cup", cup);
		GameObject cups = add("panel_match_cup", select_cup);
		// Cup n (cup_1 to cup_8) gets a Button whose click is button_cup:n+1, so cup_1 maps to
		// button_cup:2 and cup_8 to button_cup:9; Game.command reads these entries to report a
		// disabled cup.
		each(8, i =>
		{
			GameObject c = add("cup_" + (i + 1), cups);
			clicks[c.AddComponent<Button>()] = "button_cup:" + (i + 2);
			text("name", c, "Cup " + (i + 1));
			add("frame", c);
			image("icon", c, "cup_" + (i + 1));
			GameObject reward = add("reward", c);
			text("label", reward);
			text("amount", reward);
		});
		GameObject info = add("cup_info", cup, active: false);
		// Builds count bracket cells named name_0 upward, each with two flags and a hidden score;
		// the flags start visible only in the obj_1_8 round.
		void pairs(string name, int count) => each(count, i =>
		{
			GameObject pair = image(name + "_" + i, info, "cell");
			GameObject pair_flags = add("flags", pair, active: name == "obj_1_8");
			image("flag_0", pair_flags, "flag");
			image("flag_1", pair_flags, "flag");
			GameObject score = add("score", pair, active: false);
			text("score_0", score);
			text("score_1", score);
		});
		// Eight cells of two flags give sixteen teams in the first round, halving to the final;
		// the third-place match has its own cell.
		pairs("obj_1_8", 8);
		pairs("obj_1_4", 4);
		pairs("obj_1_2", 2);
		pairs("obj_final", 1);
		pairs("obj_3rd_place", 1);
		text("text_the_final", info);
		text("text_cup_3rd_place", info);
		image("button_next", cup, "button_next");
		image("button_back", cup, "button_back");
		GameObject final = add("cup_final", cup, active: false);
		text("Text_place", final);
		text("Text_reward_money_cup", final);
		each(3, i => image("finish_glag_" + i, final, "flag"));
		GameObject podium = add("Match_cup_final", canvas, active: false);
		string[] parts = { "head", "body", "left_hand", "right_hand", "left_shoes", "right_shoes" };
		// Part names end in the podium index, such as cup_Character_head_0 to _2, the form that
		// wire's array probe collects.
		each(3, i => character("character", add("podium_" + i, podium, ui: false), 0, 0, p => "cup_Character_" + parts[p] + "_" + i));

		// Wiring runs only after every named object exists, since pick searches the finished
		// scene; the lines after it set fields by hand, replacing whatever wire left there.
		wire(m);
		m.my_audio = scripts.GetComponent<AudioSource>();
		wire(billing);
		m.player_sprite = player_sprite();
		m.clip_snd = new[] { new AudioClip("click"), new AudioClip("buy"), new AudioClip("no_money") };
	}

	// The pitch runs from x -11 to 11 with the ground's top at y -3; the gates stand at each end under their crossbars.
	static void test()
	{
		// Tagged MainCamera so Camera.main finds this object; UI_element and the match's
		// AudioSource sit on it.
		GameObject camera = add("Main Camera", ui: false);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var ui = camera.AddComponent<UI_element>();
		camera.AddComponent<AudioSource>();
		add("music_game", ui: false).AddComponent<AudioSource>();

		// A root sprite with a tagged box collider; having no Rigidbody2D, it is a static box for
		// the physics and for raycasts.
		GameObject box(string name, float x, float y, float w, float h, string tag = "Untagged")
		{
			GameObject g = sprite(name, null, name, x, y);
			g.tag = tag;
			g.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
			return g;
		}
		// Centered at y -4 and 2 high, so its top is at -3; the ground layer lets layer-masked
		// raycasts pick it out.
		box("ground", 0, -4, 30, 2).layer = LayerMask.NameToLayer("ground");
		box("wall_left", -11.5f, 2, 1, 12);
		box("wall_right", 11.5f, 2, 1, 12);
		// gate_left spans x -11 to -9.5 and y -3 to -0.5; crossbar_left spans x -11 to -8.5 and y
		// -0.5 to -0.3, so the bar rests on the gate's top and reaches 1 unit further in.
		box("gate_left", -10.25f, -1.75f, 1.5f, 2.5f, "gate");
		box("gate_right", 10.25f, -1.75f, 1.5f, 2.5f, "gate");
		box("crossbar_left", -9.75f, -0.4f, 2.5f, 0.2f);
		box("crossbar_right", 9.75f, -0.4f, 2.5f, 0.2f);
		add("spawn_ball_start", null, 0, 1, ui: false);
		add("spawn_ball_left", null, -2, 1, ui: false);
		add("spawn_ball_right", null, 2, 1, ui: false);
		// At y -2.2 a player's collider, 1.6 high, reaches down to -3.0, the ground's top.
		add("spawn_player_left", null, -5, -2.2f, ui: false);
		add("spawn_player_right", null, 5, -2.2f, ui: false);

		GameObject ball = sprite("ball", null, null);
		var ball_body = ball.AddComponent<Rigidbody2D>();
		ball_body.drag = 0.2f;
		var ball_box = ball.AddComponent<BoxCollider2D>();
		ball_box.size = new Vector2(0.5f, 0.5f);
		// With bounciness 0.6 a hit at 5 units per second rebounds at 3; below about 1.67 the
		// rebound falls under the physics' bounce threshold of 1, and the ball stops on that axis.
		ball_box.bounciness = 0.6f;
		ball.AddComponent<TrailRenderer>();
		ball.AddComponent<AudioSource>();
		var ball_script = ball.AddComponent<ball>();
		sprite("kick_ball", ball, "kick_effect").SetActive(false);
		sprite("shadow_ball", ball, "shadow");
		ball_script.sprite_ball = Enumerable.Range(0, balls).Select(i => new Sprite("ball_" + i)).ToArray();

		GameObject player = sprite("pref_player", null, null);
		var body = player.AddComponent<Rigidbody2D>();
		body.mass = 3;
		body.drag = 1;
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.8f, 1.6f);
		var control = player.AddComponent<Player_control>();
		control.speed_move = 60;
		player.AddComponent<AI_player>();
		// ground_end sits 0.9 below the player's center, 0.1 under the bottom of its 1.6-high
		// collider.
		add("ground_end", player, 0, -0.9f, ui: false);
		sprite("shadoow_player", player, "shadow");
		character("Character_anim", player, 0, 0, i => new[] { "Head", "Body", "LeftHand", "RightHand", "LeftShoes", "RightShoes" }[i]);

		GameObject canvas = add("Canvas");
		GameObject top = add("top_panel", canvas);
		image("flag_command_left", top, "flag");
		text("text_score_command_left", top, "0");
		text("text_time_match", top, "0");
		text("text_score_command_right", top, "0");
		image("flag_command_right", top, "flag");
		image("button_pause", top, "button_pause");
		text("text_time_to_start", canvas, active: false);
		GameObject control_panel = add("Panel_control", canvas);
		// One VirtualJoystick per TypeControl value, on an image named after that value, which is
		// the name Game.command's press and release match.
		foreach (VirtualJoystick.TypeControl type in Enum.GetValues<VirtualJoystick.TypeControl>())
			image(type.ToString(), control_panel, "button_" + type).AddComponent<VirtualJoystick>().PlayerControl = type;
		GameObject paused = add("panel_paused", canvas, active: false);
		text("text_paused", paused);
		image("button_continue", paused, "button_continue");
		image("button_restart_match", paused, "button_restart");
		image("button_menu", paused, "button_menu");
		GameObject finish = add("panel_finish", canvas, active: false);
		text("text_info_finish", finish);
		image("finish_flag_left", finish, "flag");
		text("text_finish_score", finish);
		image("finish_flag_right", finish, "flag");
		each(3, i => { text("text_finish_info_" + i, finish); text("text_finish_add_" + i, finish); });
		image("button_menu", finish, "button_menu");

		wire(ui);
		ui.my_audio = camera.GetComponent<AudioSource>();
		wire(ball_script);
		wire(control);
		ui.player_sprite = player_sprite();
		ui.sprite_flag = placeholders("flag");
		Engine.make_prefab(player);
	}
}
