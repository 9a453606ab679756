/*
 * The host's part of Unity's player: the scenes mainMenu and game and the prefabs under
 * Resources, built in code with the components that the scripts look up. Missing art (textures,
 * materials, sounds) is a blank placeholder with a name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the two scenes and every prefab in code. Register fills Player.scenes with the MainMenu
/// and Game builders and fills Resources with prefab objects. The helper methods below shape each
/// object from a name, a parent and a position.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Must run before the first Application.LoadLevel, as Program.Main does, because scenes are
	/// looked up in Player.scenes by name.
	/// </summary>
	public static void Register()
	{
		Player.scenes["mainMenu"] = MainMenu;
		Player.scenes["game"] = Game;
		Resources.Register("images/pavimento", new Texture { name = "pavimento" });
		Resources.Register("materials/nemico", new Material { name = "nemico" });
		Resources.Register("materials/prigioniero", new Material { name = "prigioniero" });

		GameObject capsula = Make("capsula", null, Vector3.zero);
		capsula.AddComponent<Collider>();
		capsula.AddComponent<NavMeshObstacle>();
		capsula.AddComponent<mattoneController>();
		// The Renderer sits on the child cubo, so GetComponent<Renderer> on the capsula root finds
		// none: GetComponent looks only at the object's own components.
		Make("cubo", capsula, Vector3.zero).AddComponent<Renderer>();
		Resources.Register("prefabs/capsula", capsula);

		GameObject salvataggio = Make("PuntoDiSalvataggio", null, Vector3.zero);
		salvataggio.AddComponent<Collider>().isTrigger = true;
		salvataggio.AddComponent<LineRenderer>();
		salvataggio.AddComponent<SalvataggioOminoController>();
		// AddComponent sends Awake before it returns, so values set on its result, like rotazioneY
		// here, arrive after that Awake. Instantiate copies the fields first and then sends Awake,
		// so clones already hold these values when their Awake runs.
		salvataggio.AddComponent<RuotaSuTuttiGliAssi>().rotazioneY = 30;
		ondeggia onde = salvataggio.AddComponent<ondeggia>();
		onde.velocity = 2;
		onde.grandezzaAggiunta = 1;
		onde.cambiaY = true;
		Resources.Register("prefabs/PuntoDiSalvataggio", salvataggio);

		// Body adds a Rigidbody, a Collider and a Renderer and sets a uniform scale, here 2 on
		// each axis.
		GameObject prigioniero = Body("prigioniero", 2);
		prigioniero.AddComponent<NavMeshAgent>();
		prigioniero.AddComponent<LineRenderer>().enabled = false;
		prigioniero.AddComponent<prigionieroController>().distanzaAggancio = 30;
		Resources.Register("prefabs/prigioniero", prigioniero);

		GameObject covo = Make("covoNemico", null, Vector3.zero);
		covo.AddComponent<covoNemicoController>().frequenzaPerPiazzare = 20;
		galleggia galla = covo.AddComponent<galleggia>();
		galla.velocity = 1;
		galla.traslazioneAggiunta = 2;
		galla.cambiaY = true;
		Resources.Register("prefabs/covoNemico", covo);

		GameObject nemico = Body("nemicoGenerico", 3);
		nemico.AddComponent<NavMeshAgent>();
		nemico.AddComponent<nemicoController>();
		Resources.Register("prefabs/nemicoGenerico", nemico);

		GameObject sparo = Make("sparoGenerico", null, Vector3.zero);
		sparo.AddComponent<Rigidbody>();
		sparo.AddComponent<Collider>();
		sparo.AddComponent<sparoGenericoController>();
		Resources.Register("prefabs/sparoGenerico", sparo);

		GameObject frammento = Make("frammentoEsplosione", null, Vector3.zero);
		frammento.AddComponent<Rigidbody>();
		frammento.AddComponent<Renderer>();
		Resources.Register("prefabs/frammentoEsplosione", frammento);

		GameObject cerchio = Make("cerchioEsplosivo", null, Vector3.zero);
		cerchio.AddComponent<Renderer>();
		cerchio.AddComponent<auraEsplosivaController>();
		Resources.Register("prefabs/cerchioEsplosivo", cerchio);

		GameObject volatile_GUI = Make("volatile_GUI", null, Vector3.zero);
		volatile_GUI.AddComponent<Rigidbody>();
		// Nests volatile_GUI/canvas_volatile/Button_volatile/Text, with the Text component on the
		// last object. Texts returns Button_volatile, which is not kept.
		Texts(Make("Button_volatile", Make("canvas_volatile", volatile_GUI, Vector3.zero), Vector3.zero), "Text");
		Resources.Register("prefabs/volatile_GUI", volatile_GUI);
	}

	static void MainMenu()
	{
		Make("sole", null, Vector3.zero).AddComponent<Light>();
		// The menus stand in a column at x 140: mainMenu at y 10 and the others at y -30. The
		// camera at (140, 10, -55) follows mainMenu.
		GameObject menu = Menu("mainMenu", 10);
		menu.AddComponent<mainMenuController>();
		menu.AddComponent<mainMenu>();
		MainCamera(menu, new Vector3(140, 10, -55));
		Menu("confirmStartMenu", -30).AddComponent<confermaStartController>();
		Menu("startGameMenu", -30).AddComponent<startGameController>();
		GameObject rankings = Menu("rankingsMenu", -30);
		rankings.AddComponent<rankingController>();
		rankings.AddComponent<popolaClassifica>();
		// Ten rows of four Text children, rank0 to rank9, score0 to score9 and so on, forty in
		// all, each directly under rankingsMenu.
		for (int i = 0; i < 10; i++) {
			Texts(rankings, "rank" + i, "score" + i, "level" + i, "saved" + i);
		}
		GameObject stats = Menu("statisticheMenu", -30);
		stats.AddComponent<statisticheController>();
		stats.AddComponent<popolaStats>();
		Texts(stats, "Text_score1", "Text_level1", "Text_time1", "Text_saved1", "Text_en_killed1", "Text_cap_killed1", "Text_shots1",
			"Text_started1", "Text_completed1", "Text_gameover1");
		GameObject help = Menu("helpMenu", -30);
		help.AddComponent<helpController>();
		help.AddComponent<popolaHelp>();
		Texts(help, "Text_help");
		Menu("aboutMenu", -30).AddComponent<aboutController>();
		GameObject settings = Menu("settingsMenu", -30);
		settings.AddComponent<settingController>();
		settings.AddComponent<popolaSetting>();
		Texts(settings, "Text_camera", "Text_difficult", "Text_enemy_num", "Text_enemy_speed");
	}

	static void Game()
	{
		GameObject logic = Make("gameLogic", null, Vector3.zero);
		logic.AddComponent<generatoreMondo>();
		logic.AddComponent<gameLogicController>();
		Make("sole", null, Vector3.zero).AddComponent<Light>();
		GameObject protagonista = Body("PROTAGONISTA", 2);
		protagonista.AddComponent<protagonistaController>().distanzaAggancio = 40;
		// PROTAGONISTA sits at the origin with no rotation, so the world positions given here are
		// also the local positions of cannone (0, 0, 3) and mirino (0, 0, 5).
		Make("cannone", protagonista, new Vector3(0, 0, 3));
		Make("mirino", protagonista, new Vector3(0, 0, 5));
		MainCamera(protagonista, new Vector3(0, 25, -15));
		GestioneMovimentiBersaglio movimento = Make("movimento_protagonista", null, Vector3.zero).AddComponent<GestioneMovimentiBersaglio>();
		movimento.mouseControl = true;
		movimento.bersaglioTexture = new Texture { name = "bersaglio" };
		GameObject camminata = Make("obiettivo_camminata", null, Vector3.zero);
		camminata.AddComponent<Renderer>();
		camminata.AddComponent<Light>();
		GameObject obiettivo = Make("obiettivo_prigionieri", null, Vector3.zero);
		obiettivo.AddComponent<Renderer>().enabled = false;
		obiettivo.AddComponent<Light>().enabled = false;
		obiettivo.AddComponent<obiettivoPrigionieriController>();
		GameObject alone = Make("alone", obiettivo, Vector3.zero);
		alone.AddComponent<Renderer>();
		alone.AddComponent<aloneLampeggianteController>().maxLineSize = 30;
		// A 100 by 100 pixel inset centred on the position. tastoControllato names one of the
		// three KeyCode values the Input stub holds.
		Button("GUIButtonFire", new Vector3(0.85f, 0.2f, 0), KeyCode.Space);
		Button("GUIButtonDirection", new Vector3(0.05f, 0.2f, 0), KeyCode.E);
		soundController sound = Make("soundController", null, Vector3.zero).AddComponent<soundController>();
		// Five background clips, sottofondo0 to sottofondo4. The other clips are single named
		// placeholders.
		sound.musicaSottofondoGame = new AudioClip[5];
		for (int i = 0; i < 5; i++) {
			sound.musicaSottofondoGame[i] = new AudioClip { name = "sottofondo" + i };
		}
		sound.sparo = new AudioClip { name = "sparo" };
		sound.esplosioneNemico = new AudioClip { name = "esplosioneNemico" };
		sound.collisioneSparo = new AudioClip { name = "collisioneSparo" };
		sound.saved = new AudioClip { name = "saved" };
		sound.suonoScore = new AudioClip { name = "suonoScore" };
		GameObject endGame = Make("endGame", null, new Vector3(0, -50, 0));
		endGame.AddComponent<Rigidbody>();
		GameObject pannello = Make("endGamePanel", endGame, Vector3.zero);
		pannello.AddComponent<endGameGui>();
		// Several children are named Text under different buttons, so only the full path that
		// Program prints, such as endGame/endGamePanel/Button_score/Text, tells them apart.
		Texts(pannello, "Text_level", "Text_press", "Button_score/Text", "Button_killed/Text", "Button_saved/Text");
		// Texts returns the HUD object itself, so gameGUI goes on HUD and not on one of its Text
		// children. The same holds for startGameGui below.
		Texts(Make("HUD", null, Vector3.zero), "Button_time/Text", "Button_score/Text", "Button_level/Text", "Button_captives/Text", "Button_saved/Text")
			.AddComponent<gameGUI>();
		Texts(Make("startGame", null, Vector3.zero), "Text_level", "Text_press", "Button_killed/Text", "Button_saved/Text")
			.AddComponent<startGameGui>();
	}

	static GameObject Make(string name, GameObject parent, Vector3 position)
	{
		// The GameObject constructor adds the object to Player.scene, so every object built here,
		// prefabs included, is in the scene list from the start.
		GameObject made = new GameObject(name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		// The position is set after the parent, so it is a world position. The Transform setter
		// turns it into a local one against the parent's position and rotation.
		made.transform.position = position;
		return made;
	}

	// A Text child for each name; "Button_x/Text" makes Button_x with a Text child.
	static GameObject Texts(GameObject parent, params string[] names)
	{
		// Each name builds its own chain, so names sharing a prefix, such as A/Text and A/Other,
		// would give two separate A objects. For Button_score/Text under P, the loop makes
		// P/Button_score and then P/Button_score/Text, each at its holder's world position.
		foreach (string name in names) {
			GameObject holder = parent;
			string[] path = name.Split('/');
			for (int i = 0; i < path.Length; i++) {
				holder = Make(path[i], holder, holder.transform.position);
			}
			holder.AddComponent<Text>();
		}
		return parent;
	}

	static GameObject Body(string name, float size)
	{
		GameObject body = Make(name, null, Vector3.zero);
		body.AddComponent<Rigidbody>();
		body.AddComponent<Collider>();
		body.AddComponent<Renderer>();
		body.transform.localScale = new Vector3(size, size, size);
		return body;
	}

	static GameObject Menu(string name, float y)
	{
		// All menus share x 140 and z 0 and differ only in y. Each gets a Rigidbody.
		GameObject menu = Make(name, null, new Vector3(140, y, 0));
		menu.AddComponent<Rigidbody>();
		return menu;
	}

	static void MainCamera(GameObject target, Vector3 position)
	{
		GameObject camera = Make("Main Camera", null, position);
		camera.AddComponent<Camera>();
		// SmoothFollow receives the target's Transform, a reference, so it keeps seeing that
		// object's current position.
		camera.AddComponent<SmoothFollow>().target = target.transform;
	}

	static void Button(string name, Vector3 position, KeyCode key)
	{
		GameObject button = Make(name, null, position);
		button.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		GestioneTouchButton touch = button.AddComponent<GestioneTouchButton>();
		touch.keysControl = true;
		touch.tastoControllato = key;
	}
}
