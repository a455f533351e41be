using System;
using System.Globalization;
using System.IO;
using OnePF;
using UnityEngine;

// Each test starts from a new install: no saved progress, nothing bought, an English phone.
public abstract class Fresh
{
	protected Fresh()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), "football-tests-PlayerPrefs.txt"));
		PlayerPrefs.DeleteAll();
		OpenIAB.clear();
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
	}

	protected static string run(params string[] commands)
	{
		string output = "";
		foreach (string c in commands) output += Game.command(c);
		return output;
	}
}
