using System;
using System.Globalization;
using System.IO;
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a new install (no saved progress, nothing bought, an English phone) and plays as a user:
// through the start's clicks, finger presses and waits. In a match the test may stand the computer still and
// send the ball at a gate, so that the result is known.
public abstract class Play
{
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test and no saved
	/// progress, purchase or language leaks from one test into the next.
	/// </summary>
	protected Play()
	{
		// The preferences file path is set before DeleteAll so that the clear and every later read
		// and write in the test use the same temp file.
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "football-tests-PlayerPrefs.txt"));
		PlayerPrefs.DeleteAll();
		OpenIAB.clear();
		// An English phone, so the first start picks English; the language test overrides this
		// before its own first start.
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
	}

	protected static string run(params string[] commands) => string.Concat(commands.Select(Game.command));

	// What the commands print, Debug.Log included.
	protected static string printed(params string[] commands)
	{
		// The console is put back in finally, so a command that throws does not leave later output
		// captured here.
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { run(commands); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// First throws when no object has the name, so a missing object fails the test at once.
	/// </summary>
	protected static GameObject find(string name) => Engine.objects().First(g => g.name == name);
	protected static string text(string name) => find(name).GetComponent<Text>().text;
	protected static bool shown(string name) => find(name).activeInHierarchy;

	/// <summary>
	/// The user's player is taken to be the first Player_control found and the computer the last; a
	/// different order would swap them.
	/// </summary>
	protected static Player_control me => Engine.find<Player_control>().First();
	protected static Player_control computer => Engine.find<Player_control>().Last();
	protected static Rigidbody2D ball => find("ball").GetComponent<Rigidbody2D>();

	// A new start of the game, on to the duel's start screen.
	protected static void start_duel()
	{
		Game.start();
		run("button_pred_menu:0", "button_Select_player:1");
	}

	// From the start screen: the match, up to the kick-off.
	protected static void kick_off(bool still_computer)
	{
		run("start_match_button:0");
		// The AI is switched off after the match starts, so the computer stands still and cannot
		// touch a shot.
		if (still_computer) computer.GetComponent<AI_player>().enabled = false;
		while (ball.isKinematic) Engine.frame();
	}

	// The ball comes at a gate along the ground, as from a kick.
	protected static void shoot(bool right_gate)
	{
		// Just in front of a gate near the ground; at 12 units a second, the half second that
		// follows carries the ball up to about 6 units.
		ball.transform.position = new Vector2(right_gate ? 8 : -8, -2.5f);
		ball.velocity = new Vector2(right_gate ? 12 : -12, 0);
		Engine.run(0.5f);
	}

	// Until the finish panel shows (the full 90 s of play, golden goal included).
	protected static void to_full_time()
	{
		// Capped at 10000 frames, so a match that never ends stops here and fails the next
		// assertions instead of hanging.
		for (int i = 0; i < 10000 && !shown("panel_finish"); i++) Engine.frame();
	}
}
