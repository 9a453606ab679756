/*
 * Follows play over simulated seconds: lairs and chasing enemies, the end screens and
 * fire-to-continue, the HUD and intro texts, the way back to the menu, visual effects, logged
 * sounds, and rankings and progress that outlast a restart in a second process. Timed events are
 * checked just before and just after their moment, as with no enemy at 9.8 s but one at 10.1 s.
 * Scores, levels and settings sit in statics shared with the other tests, so a changed setting is
 * restored right after the step that needs it.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

public class LoopTests
{
	static GameObject Protagonista {
		get { return GameObject.Find("PROTAGONISTA"); }
	}

	[Fact]
	public void LairsSpawnEnemiesThatChaseKillPrisonersAndEndTheLevelOnTouch()
	{
		Play.Game(1);
		Vector3 lair = GameObject.Find("covoNemico(Clone)").transform.position;
		Play.Seconds(9.8f);
		Assert.Equal(0, Play.Count("nemicoGenerico(Clone)"));
		Play.Seconds(0.3f);
		GameObject nemico = GameObject.Find("nemicoGenerico(Clone)");
		// With the lair lifted to y 2, the two distances add up to the straight one only if the
		// enemy lies on the line from lair to protagonist.
		lair.y = 2;
		float chase = Vector3.Distance(lair, nemico.transform.position) + Vector3.Distance(nemico.transform.position, Protagonista.transform.position);
		Assert.Equal(Vector3.Distance(lair, Protagonista.transform.position), chase, 0.01f);

		// Slow speed for one short step only; the enemy's velocity then is half its offset to the
		// protagonist.
		generatoreMondo.ENEMY_SPEED = generatoreMondo.ENEMY_SPEED_SLOW;
		Play.Run("wait 0.01");
		generatoreMondo.ENEMY_SPEED = generatoreMondo.ENEMY_SPEED_NORMAL;
		Assert.True(Vector3.Distance((Protagonista.transform.position - nemico.transform.position) / 2, nemico.rigidbody.velocity) < 0.01f);

		GameObject intelligente = Play.Spawn("nemicoGenerico", Protagonista.transform.position + new Vector3(0, 0, 30));
		intelligente.GetComponent<nemicoController>().intelligente = true;
		Play.Seconds(1);
		// Spawned 30 ahead, the smart enemy has closed 3.5 units after one second, leaving 26.5
		// within 0.1.
		Assert.Equal(30 - 3.5f, Vector3.Distance(Protagonista.transform.position, intelligente.transform.position), 0.1f);

		int captives = generatoreMondo.CAPTIVES;
		// Off, so the stub never checks the save point, and a prisoner placed on the enemy is
		// killed, not saved.
		GameObject.Find("PuntoDiSalvataggio(Clone)").collider.enabled = false;
		Play.Spawn("prigioniero", nemico.transform.position);
		Play.Run("wait 0.01");
		Assert.Equal(captives - 1, generatoreMondo.CAPTIVES);
		Assert.Equal("killed!", Play.Text("volatile_GUI(Clone)/canvas_volatile/Button_volatile/Text"));

		Play.Seconds(5);
		Assert.True(gameLogicController.gameOver);
		// Real newlines become a literal backslash-n before the compare, so either form of the
		// text matches.
		Assert.Equal("LEVEL\\nFAILED!", Play.Text("endGame/endGamePanel/Text_level").Replace("\n", "\\n"));
	}

	[Fact]
	public void ACompletedLevelCountsTheScoreUpAndFireGoesOnToTheNextLevelAndTheRankings()
	{
		Play.Game(1);
		Play.Seconds(2);
		statistiche.score = 120;
		// Reaching the needed count ends the level on the next frame, with the 2 seconds played
		// recorded as its time.
		generatoreMondo.SAVED = generatoreMondo.NUMBER_TO_SAVE;
		Play.Run("wait 0.01");
		Assert.Equal(1, statistiche.levels_completed);
		Assert.Equal(2, statistiche.time);
		Assert.Equal("LEVEL\nCOMPLETED!", Play.Text("endGame/endGamePanel/Text_level"));
		Assert.Equal(GameObject.Find("endGame").transform, GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target);
		// The score counts up late: still 0 at 4.9 s, the full 120 by 5.1 s.
		Play.Seconds(4.9f);
		Assert.Equal("Score: 0", Play.Text("endGame/endGamePanel/Button_score/Text"));
		Play.Seconds(0.2f);
		Assert.Equal("Score: 120", Play.Text("endGame/endGamePanel/Button_score/Text"));
		Assert.Equal("Press FIRE to\nproceed...", Play.Text("endGame/endGamePanel/Text_press"));
		Assert.InRange(GameObject.Find("endGame").transform.position.y, 20, 21);
		Play.Run("key Space", "release Space");
		Assert.Equal(2, generatoreMondo.LEVEL);
		Assert.False(gameLogicController.quadro_finito);
		// The completed game enters the rankings as level 1 with its 120 points, fields split by
		// bars.
		Assert.Contains(generatoreMondo.classificaPunti, entry => entry.StartsWith("1|120|"));
	}

	[Fact]
	public void TooFewCaptivesLeftFailsTheLevelAndFireReloadsIt()
	{
		Play.Game(3);
		// No captives left can't reach the goal, so the next frame fails the level and counts one
		// game over.
		generatoreMondo.CAPTIVES = 0;
		Play.Run("wait 0.01");
		Assert.Equal(1, statistiche.num_game_overs);
		Assert.Equal("LEVEL\nFAILED!", Play.Text("endGame/endGamePanel/Text_level"));
		Play.Seconds(5.1f);
		Assert.Equal("Press FIRE to\n reload...", Play.Text("endGame/endGamePanel/Text_press"));
		Play.Run("key Space", "release Space");
		Assert.Equal(3, generatoreMondo.LEVEL);
		Assert.False(gameLogicController.quadro_finito);
	}

	[Fact]
	public void TheHudAndTheLevelIntroShowTheLevelsFigures()
	{
		Play.Game(2);
		string captives = "" + generatoreMondo.CAPTIVES, needed = "" + generatoreMondo.NUMBER_TO_SAVE;
		Assert.Equal("Time: 0s", Play.Text("HUD/Button_time/Text"));
		Assert.Equal("Score: 0", Play.Text("HUD/Button_score/Text"));
		Assert.Equal("Level: 2", Play.Text("HUD/Button_level/Text"));
		Assert.Equal("Captives: " + captives, Play.Text("HUD/Button_captives/Text"));
		Assert.Equal("Saved: 0/" + needed, Play.Text("HUD/Button_saved/Text"));
		Assert.Equal("LEVEL 2\nSave " + needed + " of " + captives + " captives", Play.Text("startGame/Text_level"));
		Assert.Equal("To save: " + needed, Play.Text("startGame/Button_killed/Text"));
		Assert.Equal("Total captives: " + captives, Play.Text("startGame/Button_saved/Text"));
		Assert.Contains(Play.Text("startGame/Text_press"), startGameGui.messaggi);
		generatoreMondo.SAVED = generatoreMondo.NUMBER_TO_SAVE;
		Play.Run("wait 0.05");
		// Once enough are saved, the HUD score shows dashes.
		Assert.Equal("---", Play.Text("HUD/Button_score/Text"));
	}

	[Fact]
	public void EscapeGoesBackToTheMainMenu()
	{
		Play.Game(1);
		Play.Run("key Escape", "release Escape");
		Assert.Null(Protagonista);
		Assert.NotNull(GameObject.Find("mainMenu"));
		// The stub's frame length is timeScale / 60, so a leftover pause scale would slow every
		// later test.
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EffectsMoveGrowFadeAndHideAsTheyShould()
	{
		Play.Game(1);
		Vector3 at = Protagonista.transform.position + new Vector3(0, 20, 0);
		ServizioGenerico.creaEsplosione((GameObject)Resources.Load("prefabs/frammentoEsplosione"), at, null);
		ServizioGenerico.creaCerchioEsploso(at, Quaternion.identity, 10, Color.red);
		ServizioGenerico.creaGUIvolatile(at, Vector3.up * 10, "text");
		GameObject ring = GameObject.Find("cerchioEsplosivo(Clone)"), volatile_GUI = GameObject.Find("volatile_GUI(Clone)");
		GameObject halo = GameObject.Find("alone"), lair = GameObject.Find("covoNemico(Clone)"), save = GameObject.Find("PuntoDiSalvataggio(Clone)");
		Vector3 haloSize = halo.transform.localScale, lairAt = lair.transform.position, saveSize = save.transform.localScale;
		Quaternion saveTurn = save.transform.rotation;
		Play.Seconds(0.1f);
		Assert.True(ring.transform.localScale.x > 5);
		foreach (GameObject piece in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
			if (piece.name == "frammentoEsplosione(Clone)") {
				// xUnit rounds both to one decimal, so each fragment is about 2 away after 0.1 s.
				Assert.Equal(2, Vector3.Distance(at, piece.transform.position), 1);
			}
			if (piece.name == "capsula(Clone)") {
				bool near = Vector3.Distance(piece.transform.position, Protagonista.transform.position) < 50;
				foreach (Transform cubo in piece.transform) {
					// Wall cubes draw only within 50 of the protagonist.
					Assert.Equal(near, cubo.renderer.enabled);
				}
			}
		}
		Assert.Equal(at.y + 1, volatile_GUI.transform.position.y, 1);
		Assert.NotEqual(haloSize, halo.transform.localScale);
		Assert.NotEqual(lairAt, lair.transform.position);
		Assert.NotEqual(saveSize, save.transform.localScale);
		Assert.NotEqual(saveTurn, save.transform.rotation);
		Play.Seconds(0.2f);
		Assert.Equal(0, Play.Count("cerchioEsplosivo(Clone)"));
	}

	[Fact]
	public void TheGamePlaysItsBackgroundAndEffectSounds()
	{
		// Play sets its own standard error up first; the sounds are heard here after that.
		Play.Run();
		StringWriter heard = new StringWriter();
		// Player.Send also writes script exceptions here, so they land in the same capture.
		Console.SetError(heard);
		try {
			Play.Game(1);
			Assert.True(GameObject.Find("soundController").GetComponent<AudioSource>().loop);
			Play.InLineOfFire("nemicoGenerico", 2.5f);
			Play.Run("key Space", "release Space", "wait 0.2");
			statistiche.score = 1000;
			generatoreMondo.SAVED = generatoreMondo.NUMBER_TO_SAVE;
			Play.Seconds(5.1f);
		} finally {
			// Swapped for a null writer in finally, so a failing assert leaves no capture behind.
			Console.SetError(TextWriter.Null);
		}
		foreach (string sound in new[] { "sottofondo", "sparo", "esplosioneNemico", "collisioneSparo", "saved", "suonoScore" }) {
			Assert.Contains("sound: " + sound, heard.ToString());
		}
	}

	[Fact]
	public void ProgressAndRankingsSurviveARestartAndAGameResumesTheRankingItNames()
	{
		// Every ranking slot is emptied first so only the two entries below, plus the game's own,
		// can show.
		for (int i = 0; i < generatoreMondo.SCORES_NUMBER_MAX; i++) {
			PlayerPrefs.SetString("score" + i, "");
		}
		PlayerPrefs.SetString("score0", "2|100|0|1|0|0|0|0|0|0|");
		PlayerPrefs.SetString("score1", "4|900|0|5|0|0|0|0|0|0|");
		statistiche.reset();
		statistiche.level = 3;
		statistiche.score = 250;
		generatoreMondo.punteggioAggiornato = true;
		generatoreMondo.LEVEL = 3;
		Play.Scene("game");
		// Quit writes PlayerPrefs to their file, which the second process reads; quit is reset so
		// this process plays on.
		Application.Quit();
		Player.quit = false;

		// A second run of the game on the same PlayerPrefs file, driven by menu clicks on standard
		// input and printing texts to standard output.
		Process restart = Process.Start(new ProcessStartInfo("dotnet", typeof(Scenes).Assembly.Location) {
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true });
		restart.StandardInput.Write("click mainMenu rankings\nclick mainMenu continuaPartita\nwait 3.2\nclick mainMenu stats\n");
		restart.StandardInput.Close();
		// Standard error is drained in the background so a full pipe can't stall the child while
		// its output is read.
		restart.StandardError.ReadToEndAsync();
		string shown = restart.StandardOutput.ReadToEnd();
		restart.WaitForExit();
		Assert.Equal(0, restart.ExitCode);
		// Sorted by score: 900 first, the game's own 250 second, the older 100 third.
		Assert.Contains("rankingsMenu/score0: 900\nrankingsMenu/level0: 4\nrankingsMenu/saved0: 5\nrankingsMenu/rank1: 2\nrankingsMenu/score1: 250\n", shown);
		Assert.Contains("rankingsMenu/score2: 100\n", shown);
		Assert.Contains("HUD/Button_level/Text: Level: 3\n", shown);
		Assert.Contains("HUD/Button_score/Text: Score: 250\n", shown);

		// Entry 1 now gives level 3 and score 250, the game's own entry, which sorted into that
		// slot.
		Resume(1);
		Assert.Equal(3, generatoreMondo.LEVEL);
		Assert.Equal(250, statistiche.score);
	}

	/// <summary>
	/// Clears both resume flags and names the entry before the game scene is built, so each call
	/// resumes afresh.
	/// </summary>
	static void Resume(int entry)
	{
		generatoreMondo.giocoCaricato = false;
		generatoreMondo.giocoRiesumato = false;
		generatoreMondo.numeroPartitaCaricata = entry;
		Play.Scene("game");
	}

	[Fact]
	public void AGameResumedFromABrokenRankingEntryStartsAtLevelOne()
	{
		PlayerPrefs.SetString("score7", "4|many");
		Resume(7);
		// Cleared once the level is built, so a later Save doesn't write the broken entry back.
		PlayerPrefs.SetString("score7", "");
		Assert.Equal(1, generatoreMondo.LEVEL);
		// The broken entry gives level 1 and its 10 by 10 floor.
		Assert.Equal(10 * 10, Play.Count("capsula(Clone)"));
	}
}
