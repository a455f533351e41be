// The start's driver: a new start of the game (scene "menu" and one second of frames), then typed clicks, finger
// presses on the on-screen buttons, waits, and the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class Game
{
	/// <summary>
	/// Set after the first start, so that later starts skip Scenes.register and each scene is
	/// registered only once.
	/// </summary>
	static bool registered;

	public static void start()
	{
		if (!registered) Scenes.register();
		registered = true;
		Time.timeScale = 1;
		AudioListener.pause = false;
		AdmobAd.clear();
		Engine.load_scene(0);
		Engine.run(1);
	}

	// Runs one command; returns what it prints.
	public static string command(string cmd)
	{
		// Splits at the first colon only: "wait:0.5" gives "wait" and "0.5", and a command without
		// a colon leaves arg null.
		string[] p = cmd.Split(':', 2);
		string arg = p.Length > 1 ? p[1] : null;
		switch (p[0])
		{
			case "show": return screen();
			// Parsed with the invariant culture, so "0.5" means half a second in any locale.
			case "wait": Engine.run(float.Parse(arg, CultureInfo.InvariantCulture)); return "";
			case "press":
			case "release":
				VirtualJoystick button = Engine.find<VirtualJoystick>().FirstOrDefault(j => j.PlayerControl.ToString() == arg);
				if (button == null) return "no on-screen button " + arg + "\n";
				if (p[0] == "press") button.OnPointerEnter(new PointerEventData());
				else button.OnPointerExit(new PointerEventData());
				return "";
		}
		// A disabled button still blocks its click, because clicks maps it to the command it would
		// send: "button_cup:3" while cup_2's button is off is reported as off.
		if (Engine.find<Button>().Any(b => !b.enabled && Scenes.clicks.GetValueOrDefault(b) == cmd)) return "the button for " + cmd + " is off\n";
		foreach (MonoBehaviour script in Engine.find<MonoBehaviour>())
		{
			MethodInfo method = script.GetType().GetMethod(p[0], BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
			if (method == null || method.GetParameters().Length != (arg == null ? 0 : 1)) continue;
			// An exception thrown inside the game method is logged and the frames still run; a
			// non-integer argument makes int.Parse throw out of command itself.
			try { method.Invoke(script, arg == null ? null : new object[] { int.Parse(arg) }); }
			catch (TargetInvocationException e) { Engine.log_exception(e.InnerException); }
			// The first script in Engine.find's order with a fitting method handles the command,
			// then one second of frames passes.
			Engine.run(1);
			return "";
		}
		return "no button for " + cmd + " in this scene\n";
	}

	// The current scene's active objects that show something, in tree order.
	public static string screen()
	{
		var s = new StringBuilder("scene: " + Engine.scene_name + "\n");
		foreach (GameObject g in Engine.objects().Where(o => o.activeInHierarchy))
		{
			string path = g.name;
			for (Transform t = g.transform.parent; t != null; t = t.parent) path = t.gameObject.name + "/" + path;
			Text text = g.GetComponent<Text>();
			Image image = g.GetComponent<Image>();
			Sprite sprite = image?.sprite ?? g.GetComponent<SpriteRenderer>()?.sprite;
			if (text != null && text.text != "") s.Append(path + ": \"" + text.text.Replace("\n", "\\n") + "\"\n");
			// Fill is printed only below 1, such as " fill 0.40", and color only when not white,
			// so a plain full image prints just its sprite name.
			if (sprite != null)
				s.Append(path + ": [" + sprite.name + "]"
					+ (image != null && image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : "")
					+ (image != null && image.color != Color.white ? " " + image.color : "") + "\n");
		}
		return s.ToString();
	}
}
