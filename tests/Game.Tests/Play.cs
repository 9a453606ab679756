// Drives the game as the host example does: its scene builders, its typed commands and frames.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static readonly string Prefs = Path.GetTempFileName();

	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Prefs);
		Console.SetOut(TextWriter.Null);
		Console.SetError(TextWriter.Null);
		Scenes.Register();
	}

	// Builds the scene and runs its first frame.
	public static void Scene(string name)
	{
		Application.LoadLevel(name);
		Player.Frame();
		Player.Frame();
	}

	// A new game at this level, with fresh statistics, as the menu starts one.
	public static void Game(int level)
	{
		statistiche.reset();
		generatoreMondo.giocoCaricato = true;
		generatoreMondo.giocoRiesumato = true;
		generatoreMondo.LEVEL = level;
		Input.touches = new Touch[0];
		// The aim straight ahead, so that the protagonist and the camera keep facing one way.
		Play.Run("mouse 400 450 up");
		Scene("game");
		Play.Run("wait 0.05");
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands) {
			Program.Command(command);
		}
	}

	// Frames for this many seconds of game time.
	public static void Seconds(float seconds)
	{
		for (float end = Time.time + seconds; Time.time < end;) {
			Player.Frame();
		}
	}

	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		GameObject found = GameObject.Find(names[0]);
		for (int i = 1; i < names.Length; i++) {
			foreach (Transform child in found.transform) {
				if (child.name == names[i]) {
					found = child.gameObject;
				}
			}
		}
		return found;
	}

	public static string Text(string path)
	{
		return Find(path).GetComponent<Text>().text;
	}

	public static int Count(string name)
	{
		return Array.FindAll(UnityEngine.Object.FindObjectsOfType<GameObject>(), found => found.name == name).Length;
	}

	public static GameObject Spawn(string prefab, Vector3 position)
	{
		return (GameObject)UnityEngine.Object.Instantiate(Resources.Load("prefabs/" + prefab), position, Quaternion.identity);
	}

	// An object of this prefab where the gun points, this far beyond the muzzle.
	public static GameObject InLineOfFire(string prefab, float distance)
	{
		Vector3 muzzle = GameObject.Find("cannone").transform.position;
		Vector3 way = (GameObject.Find("mirino").transform.position - muzzle).normalized;
		return Spawn(prefab, muzzle + way * distance);
	}
}
