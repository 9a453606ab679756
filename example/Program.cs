/*
 * Starts the game as Unity's player would: registers the scenes and prefabs, loads mainMenu and
 * runs frames, taking one command a line on standard input:
 *   click OBJECT METHOD     a button press: METHOD on the scripts of the scene object OBJECT
 *   key NAME / release NAME hold or release a key (Space, E, Escape)
 *   mouse X Y down|up       the mouse at screen pixel X, Y (origin bottom left), left button held or not
 *   wait SECONDS            run that many seconds of frames (60 a second)
 *   list TEXT               each scene object whose name contains TEXT, with its position
 * Every command but list runs one frame; then each UI Text whose text changed is printed as
 * object/child: text. The scripts' print output and the sounds go to standard error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static Dictionary<Text, string> shown = new Dictionary<Text, string>();

	public static int Main()
	{
		Scenes.Register();
		Application.LoadLevel("mainMenu");
		Player.Frame();
		ShowTexts();
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null) {
			Command(line);
		}
		Application.Quit();
		return 0;
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words[0]) {
		case "click":
			GameObject target = GameObject.Find(words[1]);
			if (target == null) {
				Console.Error.WriteLine("no object " + words[1]);
			} else {
				target.SendMessage(words[2]);
			}
			break;
		case "key":
		case "release":
			Input.SetKey(Enum.Parse<KeyCode>(words[1]), words[0] == "key");
			break;
		case "mouse":
			Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
			Input.SetMouseButton(0, words[3] == "down");
			break;
		case "wait":
			for (int frame = 1; frame < Number(words[1]) * 60 && !Player.quit; frame++) {
				Player.Frame();
			}
			break;
		case "list":
			foreach (GameObject found in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
				if (found.name.Contains(words[1])) {
					Vector3 at = found.transform.position;
					Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.0}, {2:0.0}, {3:0.0})", found.name, at.x, at.y, at.z));
				}
			}
			return;
		default:
			Console.Error.WriteLine("unknown command: " + line);
			return;
		}
		if (!Player.quit) {
			Player.Frame();
		}
		ShowTexts();
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void ShowTexts()
	{
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>()) {
			string before;
			if (text.text != null && (!shown.TryGetValue(text, out before) || before != text.text)) {
				shown[text] = text.text;
				string path = text.name;
				for (Transform parent = text.transform.parent; parent != null; parent = parent.parent) {
					path = parent.name + "/" + path;
				}
				Console.WriteLine(path + ": " + text.text.Replace("\n", "\\n"));
			}
		}
	}
}
