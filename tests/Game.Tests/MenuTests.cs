/*
 * Drives the main menu scene through the Play helpers: each test loads "mainMenu", sends clicks
 * and waits as command strings, then checks panel heights, texts and static game state. A panel
 * counts as open when its y is between 10 and 11, and as closed when its y is exactly -30. Static
 * state such as generatoreMondo.LEVEL, statistiche, Player.quit and PlayerPrefs outlives a test,
 * so tests that depend on it set it first. Play's assembly attribute turns off parallel runs, so
 * tests never share that state at the same time.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// World y of the object found by that name; panels are told apart by height alone.
	/// </summary>
	static float Height(string name)
	{
		return GameObject.Find(name).transform.position.y;
	}

	[Fact]
	public void MainMenuBuildsAMazeOfLevelTwentyAndRisesAboveThirty()
	{
		Play.Scene("mainMenu");
		mainMenu menu = GameObject.Find("mainMenu").GetComponent<mainMenu>();
		int floors = 0;
		// Capsules below y 0 are the sunk floor tiles of the background maze.
		foreach (GameObject capsula in UnityEngine.Object.FindObjectsOfType<GameObject>()) {
			if (capsula.name == "capsula(Clone)" && capsula.transform.position.y < 0) {
				floors++;
				Assert.False(capsula.collider.enabled);
				// Each sunk capsule must stand on one empty cell, with cell indices scaled by 10
				// into x and z.
				Assert.Contains(menu.posizioniVuote, cell => cell[0] * 10 == capsula.transform.position.x && cell[1] * 10 == capsula.transform.position.z);
			}
		}
		// The maze is 29 by 29 capsules, 841 in all.
		Assert.Equal(29 * 29, Play.Count("capsula(Clone)"));
		// The sunk count must match the empty cells, so no empty cell is left raised.
		Assert.Equal(menu.posizioniVuote.Count, floors);
		Play.Seconds(4);
		// After four seconds of frames the menu has risen to between 30 and 30.5.
		Assert.InRange(Height("mainMenu"), 30, 30.5f);
	}

	[Fact]
	public void NewGameAsksForConfirmationGoesBackAndLoadsLevelOneThreeSecondsLater()
	{
		Play.Scene("mainMenu");
		Play.Run("click mainMenu confermaNuovaPartita");
		// The confirmation step moves the main menu down to about -30 and brings the confirm panel
		// up.
		Assert.InRange(Height("mainMenu"), -30, -29);
		Assert.InRange(Height("confirmStartMenu"), 10, 11);
		Play.Run("click confirmStartMenu backToHome");
		Assert.Equal(-30, Height("confirmStartMenu"));
		Assert.InRange(Height("mainMenu"), 10, 11);
		// A level other than 1, so the check at the end shows that a new game resets it.
		generatoreMondo.LEVEL = 5;
		// Nothing is loaded at 2.9 seconds, and the protagonist appears by 3.1, so loading waits
		// about three seconds.
		Play.Run("click mainMenu nuovaPartita", "wait 2.9");
		Assert.Null(GameObject.Find("PROTAGONISTA"));
		Play.Run("wait 0.2");
		Assert.NotNull(GameObject.Find("PROTAGONISTA"));
		Assert.Equal(1, generatoreMondo.LEVEL);
	}

	[Fact]
	public void ContinueLoadsTheLevelThatPlayerPrefsHold()
	{
		Play.Scene("mainMenu");
		PlayerPrefs.SetInt("level", 4);
		PlayerPrefs.SetInt("shots", 17);
		// Continue reads the level and shot count from PlayerPrefs.
		Play.Run("click mainMenu continuaPartita", "wait 3.1");
		Assert.Equal(4, generatoreMondo.LEVEL);
		Assert.Equal(17, statistiche.shots);
		// Level 4 builds a 13 by 13 maze, 169 capsules.
		Assert.Equal(13 * 13, Play.Count("capsula(Clone)"));
	}

	[Fact]
	public void RankingsShowTheBestScoresFirstTenAPageWithTheCurrentGameInRed()
	{
		for (int i = 0; i < generatoreMondo.SCORES_NUMBER_MAX; i++) {
			// Only the first 12 slots hold an entry; slot 11, "12|1150|…", is the best score and
			// fills row 0 with level 12, and the remaining slots are empty.
			PlayerPrefs.SetString("score" + i, i < 12 ? (i + 1) + "|" + (i * 100 + 50) + "|0|" + i + "|0|0|0|0|0|0|" : "");
		}
		statistiche.reset();
		statistiche.level = 5;
		statistiche.score = 350;
		statistiche.prisoner_saved = 3;
		Play.Scene("mainMenu");
		Play.Run("click mainMenu rankings");
		Assert.Equal("1", Play.Text("rankingsMenu/rank0"));
		Assert.Equal("1150", Play.Text("rankingsMenu/score0"));
		Assert.Equal("12", Play.Text("rankingsMenu/level0"));
		// The current game's 350 sits at row 8, in red, under the yellow row 7.
		Assert.Equal("350", Play.Text("rankingsMenu/score8"));
		Assert.Equal(Color.red, Play.Find("rankingsMenu/score8").GetComponent<UnityEngine.UI.Text>().color);
		Assert.Equal(Color.yellow, Play.Find("rankingsMenu/score7").GetComponent<UnityEngine.UI.Text>().color);
		Play.Run("click rankingsMenu next");
		// The second page starts at rank 11 and runs out after two rows, with "--" after them.
		Assert.Equal("11", Play.Text("rankingsMenu/rank0"));
		Assert.Equal("50", Play.Text("rankingsMenu/score1"));
		Assert.Equal("--", Play.Text("rankingsMenu/score2"));
		Play.Run("click rankingsMenu prev", "click rankingsMenu prev");
		Assert.Equal("1150", Play.Text("rankingsMenu/score0"));
		Play.Run("click rankingsMenu backToHome");
		Assert.Equal(-30, Height("rankingsMenu"));
		Assert.InRange(Height("mainMenu"), 10, 11);
	}

	[Fact]
	public void StatisticsShowTheTenFigures()
	{
		statistiche.reset();
		statistiche.score = 120;
		statistiche.time = 42;
		statistiche.num_game_overs = 2;
		Play.Scene("mainMenu");
		Play.Run("click mainMenu stats");
		Assert.Equal("120", Play.Text("statisticheMenu/Text_score1"));
		// Time is shown in whole seconds with the unit added.
		Assert.Equal("42 seconds", Play.Text("statisticheMenu/Text_time1"));
		Assert.Equal("2", Play.Text("statisticheMenu/Text_gameover1"));
		Play.Run("click statisticheMenu backToHome");
		Assert.Equal(-30, Height("statisticheMenu"));
	}

	[Fact]
	public void HelpTurnsItsSevenPagesRoundAndBackStartsAgainAtOne()
	{
		Play.Scene("mainMenu");
		Play.Run("click mainMenu help");
		Assert.StartsWith("Mouse move", Play.Text("helpMenu/Text_help"));
		// Back from the first page wraps round to the last one.
		Play.Run("click helpMenu prevPage");
		Assert.StartsWith("With the advance", Play.Text("helpMenu/Text_help"));
		// From the last page, two steps forward land on the second page.
		Play.Run("click helpMenu nextPage", "click helpMenu nextPage");
		Assert.StartsWith("The aim of the game", Play.Text("helpMenu/Text_help"));
		Play.Run("click helpMenu backToHome");
		// Leaving help puts the page back to 1 for the next visit.
		Assert.Equal(1, helpController.pagina);
		Assert.Equal(-30, Height("helpMenu"));
	}

	[Fact]
	public void AboutOpensAndGoesBack()
	{
		Play.Scene("mainMenu");
		Play.Run("click mainMenu about");
		Assert.InRange(Height("aboutMenu"), 10, 11);
		Play.Run("click aboutMenu backToHome");
		Assert.Equal(-30, Height("aboutMenu"));
		Assert.InRange(Height("mainMenu"), 10, 11);
	}

	[Fact]
	public void SettingsCycleThroughTheirValuesByName()
	{
		Play.Scene("mainMenu");
		Play.Run("click mainMenu settings");
		// Four clicks run through every camera mode and end at "Normal".
		string[] cameras = { "Map", "Dynamic Map", "Dynamic", "Normal" };
		foreach (string camera in cameras) {
			Play.Run("click settingsMenu camera");
			Assert.Equal(camera, Play.Text("settingsMenu/Text_camera"));
		}
		Play.Run("click settingsMenu difficulty");
		Assert.Equal("High", Play.Text("settingsMenu/Text_difficult"));
		Play.Run("click settingsMenu enemy_speed", "click settingsMenu enemy_number");
		Assert.Equal("Slow", Play.Text("settingsMenu/Text_enemy_speed"));
		Assert.Equal("Normal", Play.Text("settingsMenu/Text_enemy_num"));
		Play.Run("click settingsMenu difficulty", "click settingsMenu enemy_speed", "click settingsMenu enemy_number");
		Assert.Equal("Normal", Play.Text("settingsMenu/Text_difficult"));
		Assert.Equal("Low", Play.Text("settingsMenu/Text_enemy_num"));
	}

	[Fact]
	public void ExitQuitsTheProgram()
	{
		Play.Scene("mainMenu");
		Play.Run("click mainMenu exit");
		Assert.True(Player.quit);
		// Cleared so that later tests don't see a quit.
		Player.quit = false;
	}
}
