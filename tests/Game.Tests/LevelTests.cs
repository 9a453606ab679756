/*
 * Checks level play on the stub player: each test starts a level with Play.Game, feeds it input
 * scripts, touches or waits, and asserts on scene objects found by name, on the static counters of
 * statistiche and generatoreMondo, and on PlayerPrefs. Those statics live for the whole process,
 * so a setting changed for one check is put back before the next Play.Game.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Looked up by name on each read, so it gives the protagonist of the current scene rather than
	/// one from an earlier level.
	/// </summary>
	static GameObject Protagonista {
		get { return GameObject.Find("PROTAGONISTA"); }
	}

	/// <summary>
	/// The world point the movement controller aims at; the walk target and group point are
	/// compared with it after swapping in the protagonist's height for y.
	/// </summary>
	static Vector3 Aim {
		get { return GameObject.Find("movimento_protagonista").GetComponent<GestioneMovimentiBersaglio>().worldPosition; }
	}

	[Fact]
	public void LevelGenerationFollowsTheLevelTheSettingsAndSavesTheGame()
	{
		// Level 4 gives a 13 by 13 grid of floor capsules; a broken-entry resume at level 1 gives
		// 10 by 10.
		Play.Game(4);
		Assert.Equal(13 * 13, Play.Count("capsula(Clone)"));
		Vector3 start = Protagonista.transform.position;
		Assert.Equal(start, GameObject.Find("PuntoDiSalvataggio(Clone)").transform.position);
		// The floor under the start has its collider off, and the Player stub only tests enabled
		// colliders, so nothing standing there gets a trigger or collision.
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), floor => floor.name == "capsula(Clone)"
			&& floor.transform.position.x == start.x && floor.transform.position.z == start.z && !floor.collider.enabled);
		Assert.Equal(Play.Count("prigioniero(Clone)"), generatoreMondo.CAPTIVES);
		Assert.InRange(generatoreMondo.CAPTIVES, 4, 36);
		Assert.Equal(2, Play.Count("covoNemico(Clone)"));
		// Integer division with a floor of 1: 4 captives give 4 / 3 = 1, and 36 give 12.
		Assert.Equal(Math.Max(1, generatoreMondo.CAPTIVES / 3), generatoreMondo.NUMBER_TO_SAVE);
		Assert.Equal(15, GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance);
		Assert.Equal(1, statistiche.levels_started);
		Assert.Equal(4, PlayerPrefs.GetInt("level"));

		// These settings are static, so they are switched for this one generation and put back at
		// once; the asserts below read what that generation made.
		generatoreMondo.GAME_DIFFICULTY = generatoreMondo.GAME_DIFFICULTY_HIGH;
		generatoreMondo.ENEMY_NUMBER = generatoreMondo.ENEMY_NUMBER_NORMAL;
		generatoreMondo.CAMERA_MODE = generatoreMondo.CAMERA_MODE_MAP;
		Play.Game(4);
		generatoreMondo.GAME_DIFFICULTY = generatoreMondo.GAME_DIFFICULTY_NORMAL;
		generatoreMondo.ENEMY_NUMBER = generatoreMondo.ENEMY_NUMBER_LOW;
		generatoreMondo.CAMERA_MODE = generatoreMondo.CAMERA_MODE_NORMAL;
		Assert.Equal(3, Play.Count("covoNemico(Clone)"));
		// High difficulty asks for half instead of a third: 7 captives give 3 instead of 2.
		Assert.Equal(Math.Max(1, generatoreMondo.CAPTIVES / 2), generatoreMondo.NUMBER_TO_SAVE);
		Assert.Equal(5, GameObject.Find("Main Camera").GetComponent<SmoothFollow>().distance);
	}

	[Fact]
	public void TheProtagonistWalksToWhereTheMouseIsHeldAndStopsWhenReleased()
	{
		Play.Game(1);
		Vector3 start = Protagonista.transform.position;
		Play.Run("mouse 400 450 down", "wait 0.01");
		GameObject walkTarget = GameObject.Find("obiettivo_camminata");
		Assert.True(walkTarget.renderer.enabled);
		Assert.True(Vector3.Distance(new Vector3(Aim.x, start.y, Aim.z), walkTarget.transform.position) < 1);
		Vector3 way = Protagonista.rigidbody.velocity;
		// The velocity is about the whole offset to the walk target, and the rotation's forward
		// axis points along it.
		Assert.True(Vector3.Distance(walkTarget.transform.position - Protagonista.transform.position, way) < 1);
		Assert.True(Vector3.Distance(Protagonista.transform.rotation * new Vector3(0, 0, 1), way.normalized) < 0.01f);
		Play.Run("wait 1");
		Assert.True(Vector3.Distance(Protagonista.transform.position, start) > 1);
		Play.Run("mouse 400 450 up", "wait 0.01");
		// Releasing stops the body exactly rather than slowing it.
		Assert.Equal(Vector3.zero, Protagonista.rigidbody.velocity);
	}

	[Fact]
	public void FireShootsFromTheGunAndAHitDestroysTheEnemy()
	{
		Play.Game(1);
		GameObject nemico = Play.InLineOfFire("nemicoGenerico", 2.5f);
		Play.Run("key Space", "release Space", "wait 0.2");
		Assert.Equal(1, statistiche.shots);
		Assert.Equal(0, Play.Count("nemicoGenerico(Clone)"));
		Assert.Equal(10, statistiche.score);
		Assert.Equal(1, statistiche.enemies_killed);
		Assert.Equal("killed!", Play.Text("volatile_GUI(Clone)/canvas_volatile/Button_volatile/Text"));
		Assert.InRange(Play.Count("frammentoEsplosione(Clone)"), 5, 9);
		Assert.Equal(0, Play.Count("sparoGenerico(Clone)"));
	}

	[Fact]
	public void FireHoldsToItsRateAndAShotKillsAPrisonerOrStopsAtAWallEvenPointBlank()
	{
		Play.Game(1);
		Play.Run("key Space", "wait 0.5", "release Space");
		// The upper bound works out to 0.5 * 0.3 / 0.05 + 1 = 4 shots for half a second of held
		// fire.
		Assert.InRange(statistiche.shots, 2, 0.5f * 0.3f / 0.05f + 1);

		Play.Game(1);
		int prisoners = Play.Count("prigioniero(Clone)");
		// With its collider off, the stub leaves the save point out of the overlap checks, so the
		// prisoner cannot be saved instead of shot.
		GameObject.Find("PuntoDiSalvataggio(Clone)").collider.enabled = false;
		Play.InLineOfFire("prigioniero", 2);
		Play.Run("key Space", "release Space", "wait 0.2");
		Assert.Equal(prisoners, Play.Count("prigioniero(Clone)"));
		Assert.Equal(1, statistiche.captives_killed);

		// A wall round the muzzle: the shot still counts before its hit stops it.
		Play.Game(1);
		Play.InLineOfFire("capsula", 0);
		int rings = Play.Count("cerchioEsplosivo(Clone)");
		Play.Run("key Space", "release Space", "wait 0.2");
		Assert.Equal(1, statistiche.shots);
		Assert.Equal(0, Play.Count("sparoGenerico(Clone)"));
		// One more ring and no shot left show the hit at the muzzle; a zero sum shows it struck
		// neither an enemy nor a prisoner.
		Assert.Equal(rings + 1, Play.Count("cerchioEsplosivo(Clone)"));
		Assert.Equal(0, statistiche.score + statistiche.captives_killed);
	}

	[Fact]
	public void HoldingEPlacesTheGroupPointAndOnlyNearPrisonersWalkToIt()
	{
		Play.Game(1);
		Play.Run("mouse 400 300 up", "key E", "release E");
		GameObject point = GameObject.Find("obiettivo_prigionieri");
		Assert.True(point.renderer.enabled && point.light.enabled);
		Assert.True(Vector3.Distance(new Vector3(Aim.x, Protagonista.transform.position.y, Aim.z), point.transform.position) < 0.5f);
		GameObject near = Play.Spawn("prigioniero", point.transform.position + new Vector3(10, 0, 0));
		GameObject far = Play.Spawn("prigioniero", point.transform.position + new Vector3(100, 0, 0));
		Play.Run("wait 0.5");
		Assert.True(near.GetComponent<LineRenderer>().enabled);
		Assert.True(Vector3.Distance(near.transform.position, point.transform.position) < 10);
		Assert.False(far.GetComponent<LineRenderer>().enabled);
		// Still 100 away to three decimals, so the far prisoner never moved.
		Assert.Equal(100, Vector3.Distance(far.transform.position, point.transform.position), 3);
	}

	[Fact]
	public void APrisonerEnteringTheSavePointIsSaved()
	{
		Play.Game(1);
		int captives = generatoreMondo.CAPTIVES;
		Play.Spawn("prigioniero", GameObject.Find("PuntoDiSalvataggio(Clone)").transform.position + new Vector3(0, 0, 5.5f));
		Play.Run("wait 0.1");
		Assert.Equal(1, generatoreMondo.SAVED);
		Assert.Equal(1, statistiche.prisoner_saved);
		Assert.Equal(50, statistiche.score);
		Assert.Equal("saved!", Play.Text("volatile_GUI(Clone)/canvas_volatile/Button_volatile/Text"));
		Assert.Equal(captives - 1, generatoreMondo.CAPTIVES);
		// CAPTIVES drops by one while the clone count stays at its old value: the spawn added one
		// clone and the save removed it.
		Assert.Equal(captives, Play.Count("prigioniero(Clone)"));
	}

	[Fact]
	public void TouchMovesTheProtagonistWithOrWithoutTheFireButtonInTheScene()
	{
		Play.Game(1);
		// The second time, a scene without the fire button: it is gone before the Starts look for it.
		foreach (string fireButton in new[] { "GUIButtonFire", "" }) {
			// LoadLevel only records the name; this frame still runs the old scene, and its end
			// destroys that scene and builds the new one, whose Starts wait for the next frame.
			Application.LoadLevel("game");
			Player.Frame();
			// Renaming between the build and those Starts hides the button from them; on the first
			// pass it keeps its own name.
			GameObject.Find("GUIButtonFire").name = fireButton;
			Player.Frame();
			GameObject.Find("movimento_protagonista").GetComponent<GestioneMovimentiBersaglio>().mouseControl = false;
			Input.touches = new[] { new Touch { position = new Vector2(400, 420) } };
			Play.Run("wait 0.1");
			// Touches are static, so they are cleared before the assert and don't carry into later
			// frames or tests.
			Input.touches = new Touch[0];
			Assert.NotEqual(Vector3.zero, Protagonista.rigidbody.velocity);
		}
	}

	[Fact]
	public void ATouchButtonStaysHeldByTheFirstOfTwoTouches()
	{
		Play.Game(1);
		GameObject button = new GameObject("touchButton");
		button.transform.position = new Vector3(0.5f, 0.5f, 0);
		// A 100 by 100 inset centred on the viewport middle: the first touch lands on it, the
		// second does not.
		button.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		GestioneTouchButton touch = button.AddComponent<GestioneTouchButton>();
		Input.touches = new[] { new Touch { position = new Vector2(400, 300) }, new Touch { position = new Vector2(10, 10) } };
		Play.Run("wait 0.1");
		Assert.True(touch.premuto);
		// Only the off-button touch is left, and the asserts expect the button to let go.
		Input.touches = new[] { new Touch { position = new Vector2(10, 10) } };
		Play.Run("wait 0.1");
		Input.touches = new Touch[0];
		Assert.False(touch.premuto);
	}
}
