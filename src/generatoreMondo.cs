/*
 * Builds each level at scene start and also holds the game-wide static state: settings, level
 * counters, the persisted statistics and the score rankings. Start first restores the saved game
 * if needed and then saves it. After that it generates a RogueSharp room map whose size grows with
 * LEVEL, turning it into wall and floor blocks. It places the player with its save point, groups
 * of captives and enemy lairs on free floor cells. The number to save is derived from the captives
 * placed, and the camera is configured for the chosen mode. Progress is persisted to PlayerPrefs
 * under fixed keys, and the rankings as pipe-separated strings under "score0" to "score99".
 */
using UnityEngine;
using RogueSharp;
using System.Collections.Generic;

public class generatoreMondo : MonoBehaviour {

	public static int CAMERA_MODE_NORMAL = 1;
	public static int CAMERA_MODE_MAP = 2;
	public static int CAMERA_MODE_MAP_DYNAMIC = 3;
	public static int CAMERA_MODE_DYNAMIC = 4;
	public static int CAMERA_MODE = CAMERA_MODE_NORMAL;

	public static int ENEMY_NUMBER_NORMAL = 1;
	public static int ENEMY_NUMBER_LOW = 2;
	public static int ENEMY_NUMBER = ENEMY_NUMBER_LOW;

	public static int ENEMY_SPEED_NORMAL = 1;
	public static int ENEMY_SPEED_SLOW = 2;
	public static int ENEMY_SPEED = ENEMY_SPEED_NORMAL;

	public static int GAME_DIFFICULTY_NORMAL = 1;
	public static int GAME_DIFFICULTY_HIGH = 2;
	public static int GAME_DIFFICULTY = GAME_DIFFICULTY_NORMAL;


	private IMap mappa;
	private int laghezzaMondo;
	private int altezzaMondo;
	private float larghezzaMattoni;
	/// <summary>
	/// Grid coordinates {x, y} of every floor cell not yet used. Each placement step removes the
	/// cell it takes, so no two objects share a cell.
	/// </summary>
	public List<int[]> posizioniVuote;
	private GameObject prigioniero;
	private List<GameObject> listaPrigionieri;
	public static int LEVEL;
	//quanti prigionieri ci sono in totale
	public static int CAPTIVES;
	//quanti ne ha salvati finora
	public static int SAVED;
	public static int NUMBER_TO_SAVE;
	private GameObject cuboDiProva;
	private GameObject puntoSalvataggio;
    private GameObject covoNemico;
	private Color baseColor;
	private Color soleColor;
	private Texture pavimento;
	public static int SCORES_NUMBER_MAX = 100;
	/// <summary>
	/// Ranking entries, each
	/// "level|score|time|saved|killed|captivesKilled|shots|started|completed|gameOvers|".
	/// loadRankings keeps them sorted by ascending score.
	/// </summary>
	public static List<string> classificaPunti;
	/// <summary>
	/// Set by endGameGui when a completed level is left. The next loadRankings adds the current
	/// statistics as a new ranking entry and clears the flag.
	/// </summary>
	public static bool punteggioAggiornato;

	/// <summary>
	/// These two static flags survive scene loads, so loading and resuming happen only on the first
	/// scene start of a session.
	/// </summary>
	public static bool giocoCaricato;
	public static bool giocoRiesumato;

	public static int numeroPartitaCaricata;
	// Use this for initialization
	void Start () {
		classificaPunti = new List<string>();
		if(!giocoCaricato) {
			loadGame();
		}
		if(!giocoRiesumato) {
			resumeGame(numeroPartitaCaricata);
		}
		// Saving right after loading is what pushes the finished level's score into the rankings,
		// because punteggioAggiornato is still true here and is only cleared further down.
		saveGame();
		//carico tutte le risorse da usare
		prigioniero = (GameObject) Resources.Load("prefabs/prigioniero");
        covoNemico = (GameObject)Resources.Load("prefabs/covoNemico");
		cuboDiProva = (GameObject) Resources.Load("prefabs/capsula");
		puntoSalvataggio = (GameObject) Resources.Load("prefabs/PuntoDiSalvataggio");
		pavimento = (Texture) Resources.Load("images/pavimento");

		//scelgo un colore base
		float red = Random.Range(.5f, 1f);
		// Each channel is between 0.5 and 1, so the later darkening of up to 0.5 never goes below
		// 0.
		float green = Random.Range(.5f, 1f);
		float blue = Random.Range(.5f, 1f);
		baseColor = new Color(red, green, blue);

		//cambio colore al sole
		float randomSun = Random.Range(.1f, .5f);
		GameObject sole = GameObject.Find("sole");
		if(sole != null) sole.light.color = new Color(randomSun, randomSun, randomSun);

		if(LEVEL == 0) {
			LEVEL = 1;		
		}

		// The counters must be reset before creaLevel, since piazzaPrigionieri increments CAPTIVES
		// for every captive it creates.
		CAPTIVES = 0;
		SAVED = 0;

		creaLevel();

		// Normal difficulty needs a third of the captives and high difficulty needs half, with
		// integer division. For 7 captives that gives 2 or 3, and for 2 captives 0 is raised to 1
		// below.
		NUMBER_TO_SAVE = CAPTIVES / 3;

		if(GAME_DIFFICULTY == GAME_DIFFICULTY_NORMAL) {
			NUMBER_TO_SAVE = CAPTIVES / 3;
		}

		if(GAME_DIFFICULTY == GAME_DIFFICULTY_HIGH) {
			NUMBER_TO_SAVE = CAPTIVES / 2;
		}

		if(NUMBER_TO_SAVE <= 0) {
			NUMBER_TO_SAVE = 1;
		}

		statistiche.level = LEVEL;
		// levels_started is counted after saveGame has run, so the stored value includes this
		// level only from the next save onwards.
		statistiche.levels_started++;

		punteggioAggiornato = false;
		// Each mode sets the SmoothFollow distance, height and damping. The two map modes look
		// down from height 35, and they differ only in rotation damping.
		if(CAMERA_MODE == CAMERA_MODE_NORMAL) {
			GameObject camera = GameObject.Find ("Main Camera");
			camera.GetComponent<SmoothFollow>().distance = 15;
			camera.GetComponent<SmoothFollow>().height = 25f;
			camera.GetComponent<SmoothFollow>().rotationDamping = 0.5f;
			camera.GetComponent<SmoothFollow>().heightDamping = 1.0f;
		}
		
		if(CAMERA_MODE == CAMERA_MODE_MAP) {
			GameObject camera = GameObject.Find ("Main Camera");
			camera.GetComponent<SmoothFollow>().distance = 5;
			camera.GetComponent<SmoothFollow>().height = 35f;
			camera.GetComponent<SmoothFollow>().rotationDamping = 0f;
			camera.GetComponent<SmoothFollow>().heightDamping = 1.0f;
		}
		
		if(CAMERA_MODE == CAMERA_MODE_MAP_DYNAMIC) {
			GameObject camera = GameObject.Find ("Main Camera");
			camera.GetComponent<SmoothFollow>().distance = 5;
			camera.GetComponent<SmoothFollow>().height = 35f;
			camera.GetComponent<SmoothFollow>().rotationDamping = 1f;
			camera.GetComponent<SmoothFollow>().heightDamping = 1.0f;
		}
		
		if(CAMERA_MODE == CAMERA_MODE_DYNAMIC) {
			GameObject camera = GameObject.Find ("Main Camera");
			camera.GetComponent<SmoothFollow>().distance = 30;
			camera.GetComponent<SmoothFollow>().height = 25f;
			camera.GetComponent<SmoothFollow>().rotationDamping = 1f;
			camera.GetComponent<SmoothFollow>().heightDamping = 1.0f;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void creaPercorso() {
		//creo il percorso
		float index_i = 0;
		float index_j = 0;
		posizioniVuote = new List<int[]> ();
		// RogueSharp generates a LEVEL+9 square grid with up to LEVEL+9 rooms sized 2 to 4 cells.
		// Level 1 gives a 10×10 grid.
		IMapCreationStrategy<Map> mapStrategy = new RandomRoomsMapCreationStrategy<Map> (laghezzaMondo, altezzaMondo, LEVEL + 9, 4, 2);
		this.mappa = Map.Create (mapStrategy);

		for(int i=0; i<altezzaMondo; i++) {
			for(int j=0; j<laghezzaMondo; j++) {
				// A cell's ToString gives "#" for a non-walkable cell and "." for a walkable one.
				// j is the grid column and becomes world x, while i is the row and becomes world
				// z, 10 units apart.
				if(this.mappa.GetCell(j,i).ToString().Equals("#")) {
					index_i = (j * larghezzaMattoni);
					index_j = (i * larghezzaMattoni);
					
					if(cuboDiProva != null) {
						GameObject theCube;
						theCube = (GameObject) Instantiate (cuboDiProva, new Vector3(index_i, 0, index_j), Quaternion.identity);
						// Walls get a random height of 5 to 20 units for a brick width of 10, and
						// a footprint of about 9.1. Carving makes navigation agents path around
						// them.
						theCube.transform.localScale = new Vector3(larghezzaMattoni / 1.1f, Random.Range(larghezzaMattoni / 2f, larghezzaMattoni * 2f), larghezzaMattoni / 1.1f);
						theCube.GetComponent<NavMeshObstacle>().carving = true;
						
						foreach (Transform child in theCube.transform) {
							if (child.name.Equals ("cubo")) {
								Color colore;
								float random = Random.Range(0, 0.5f);
								colore = new Color(baseColor.r - random, baseColor.g - random, baseColor.b - random);
								child.renderer.material.SetColor("_Color", colore);
								
								Vector2 ScaleTexture = new Vector2(Random.Range(0.1f, 2f), Random.Range(0.1f, 2f));
								child.renderer.material.SetTextureScale("_BumpMap", ScaleTexture);
								
							} 
						}
					}
				} else {
					if(this.mappa.GetCell(j,i).ToString().Equals(".")) {
						index_i = (j * larghezzaMattoni);
						index_j = (i * larghezzaMattoni);
						
						if(cuboDiProva != null) {
							GameObject theCube;
							theCube = (GameObject) Instantiate (cuboDiProva, new Vector3(index_i, -0.5f, index_j), Quaternion.identity);
							// Floor tiles sit half a unit below ground with their collider off.
							// They are scaled to about 9.5 so thin gaps show between tiles.
							theCube.transform.localScale = new Vector3(larghezzaMattoni/1.05f, 1.0f, larghezzaMattoni/1.05f);
							theCube.collider.enabled = false;
							foreach (Transform child in theCube.transform) {
								if (child.name.Equals ("cubo")) {
									Color colore;
									// The range is a single value, so every floor tile is darkened
									// by exactly 0.5, e.g. a base red of 0.8 becomes 0.3.
									float random = Random.Range(0.5f, 0.5f);
									colore = new Color(baseColor.r - random, baseColor.g - random, baseColor.b - random);
									child.renderer.material.SetColor("_Color", colore);
									child.renderer.material.SetTexture("_BumpMap", pavimento);
								} 
							}
							
						}
						// Only walkable cells are added, so everything placed later lands on
						// floor.
						posizioniVuote.Add(new int[]{j, i});
					}
				}
			}
			
		}
	}
	
	public void piazzaProtagonista() {
		//piazzo il protagonista
		int alea = Random.Range (0, posizioniVuote.Count);
		int[] arrayPosizioni = posizioniVuote[alea];
		
		Vector3 posizione = new Vector3 (arrayPosizioni[0] * larghezzaMattoni, 2, arrayPosizioni[1] * larghezzaMattoni);
		GameObject go = GameObject.Find ("PROTAGONISTA");
		if (go != null) {
			go.transform.position = posizione;
		}
		//levo dalla posizioni post di salvataggio
		GameObject puntoSalvataggioInstance;
		puntoSalvataggioInstance = (GameObject) Instantiate (puntoSalvataggio, posizione, Quaternion.identity);
		puntoSalvataggioInstance.transform.localScale = new Vector3(larghezzaMattoni, larghezzaMattoni, larghezzaMattoni);
		
		posizioniVuote.RemoveAt (alea);
	}

	private void piazzaPrigionieri(int numeroGruppetti) {

		int ctrPrigionieri = 0;
		for (int i = 0; i < numeroGruppetti; i++) {
			//scelgo un punto random in un gruppetto di prigionieri
			int index = Random.Range (0, posizioniVuote.Count);
			//scelgo lo spazio occupato da 1 a 9
			int spazioOccupato = Random.Range(1, 10);

			print ("piazza gruppe " + i);
			print ("piazza calla " + index);
			
			ctrPrigionieri = 0;
			// The group fills a 3×3 grid around the cell centre with a step of a third of the
			// brick width. For cell (2,3) with width 10, x and z run from about 16.7 to 23.3
			// around (20,30).
			float index_i = posizioniVuote [index] [0] * larghezzaMattoni;
			float index_j = posizioniVuote [index] [1] * larghezzaMattoni;
			index_i -= larghezzaMattoni / 3;
			index_j -= larghezzaMattoni / 3;
			
			// Slots fill column by column along z, restarting z after each column, and stop once
			// spazioOccupato captives exist. A group of 4 fills the first column and one slot of
			// the second.
			for (int m = 0; m < 3; m++) {
				for (int n = 0; n < 3; n++) {
					if (prigioniero != null && ctrPrigionieri < spazioOccupato) {
						Instantiate (prigioniero, new Vector3 (index_i, 2, index_j), Quaternion.identity);
						ctrPrigionieri++;
						CAPTIVES++;
					}
					index_j += larghezzaMattoni / 3;
				}
				index_j = posizioniVuote [index] [1] * larghezzaMattoni;
				index_j -= larghezzaMattoni / 3;
				index_i += larghezzaMattoni / 3;
			}
			// The whole cell is consumed by the group, so LEVEL groups use LEVEL free cells.
			posizioniVuote.RemoveAt (index);
		}
	}

	private void piazzaCoviNemico(int numeroGruppetti) {
		
		float index_i;
		float index_j;

		for (int i = 0; i < numeroGruppetti; i++) {
			//scelgo un punto random			
			int indice = Random.Range (0, posizioniVuote.Count);
			index_i = posizioniVuote [indice] [0] * larghezzaMattoni;
			index_j = posizioniVuote [indice] [1] * larghezzaMattoni;
			if (covoNemico != null) {
				GameObject covoNemicoInstance;
				covoNemicoInstance = (GameObject) Instantiate (covoNemico, new Vector3 (index_i, 2, index_j), Quaternion.identity);
                covoNemicoInstance.transform.localScale = new Vector3(larghezzaMattoni, larghezzaMattoni, larghezzaMattoni);
			}
			posizioniVuote.RemoveAt (indice);
		}
	}

	private void creaLevel() {
		//definisco lunghezza e alrghezza del labirinto
		laghezzaMondo = LEVEL + 9;
		altezzaMondo = LEVEL + 9;
		larghezzaMattoni = 10.0f;
		
		creaPercorso ();
		piazzaProtagonista ();
		//quanti gruppetti di prigionieri da 9 o meno
		piazzaPrigionieri (LEVEL);
		//numero di gruppetti di cattivi da tre
		int numGruppiCattivi = (LEVEL / 3) + 1;
		if (ENEMY_NUMBER == ENEMY_NUMBER_LOW) {
			numGruppiCattivi = (LEVEL / 3) + 1;
		}
		if (ENEMY_NUMBER == ENEMY_NUMBER_NORMAL) {
			numGruppiCattivi = (LEVEL / 2) + 1;
		}
		piazzaCoviNemico (numGruppiCattivi);
	}

	//salva in caso di morte
	public static void saveGame () {
		// Each statistic goes under its own key, so loadGame can restore a session after the app
		// restarts.
		PlayerPrefs.SetInt ("level", LEVEL);
		print ("SALVA level : " + LEVEL);

		PlayerPrefs.SetInt ("level", LEVEL);

		PlayerPrefs.SetInt ("score", statistiche.score);
		PlayerPrefs.SetFloat ("time", statistiche.time);
		PlayerPrefs.SetInt ("prisoner_saved", statistiche.prisoner_saved);
		PlayerPrefs.SetInt("enemies_killed", statistiche.enemies_killed);
		PlayerPrefs.SetInt("captives_killed", statistiche.captives_killed);
		PlayerPrefs.SetInt ("shots", statistiche.shots);
		PlayerPrefs.SetInt ("levels_started", statistiche.levels_started);
		PlayerPrefs.SetInt ("levels_completed", statistiche.levels_completed);
		PlayerPrefs.SetInt ("num_game_overs", statistiche.num_game_overs);

		string pacchettoDati = "" + statistiche.level + "," + statistiche.score + ","
			+ statistiche.time + "," + statistiche.prisoner_saved + "," + 
				statistiche.enemies_killed + "," + statistiche.captives_killed + ","
					+ statistiche.shots + "," + statistiche.levels_started + "," +
					statistiche.levels_completed + "," + statistiche.num_game_overs + ",";

		// After writing, the rankings are rebuilt and written back. This is where a pending
		// current score enters the stored rankings.
		PlayerPrefs.Save ();
		loadRankings();
		saveRankings();
	}


	//carica tutto quello che ti sei salvato l'ultima volta
	public static void loadGame () {
		if (!giocoCaricato) {
			// GetInt returns 0 for a missing key, so on a first run LEVEL is 0, and the check
			// below then starts a fresh game.
			LEVEL = PlayerPrefs.GetInt ("level");
			print ("CARICA level : " + LEVEL);

			statistiche.level = PlayerPrefs.GetInt ("level");
			statistiche.score = PlayerPrefs.GetInt ("score");
			statistiche.time = PlayerPrefs.GetFloat ("time");
			statistiche.prisoner_saved = PlayerPrefs.GetInt ("prisoner_saved");
			statistiche.enemies_killed = PlayerPrefs.GetInt ("enemies_killed");
			statistiche.captives_killed = PlayerPrefs.GetInt ("captives_killed");
			statistiche.shots = PlayerPrefs.GetInt ("shots");
			statistiche.levels_started = PlayerPrefs.GetInt ("levels_started");
			statistiche.levels_completed = PlayerPrefs.GetInt ("levels_completed");
			statistiche.num_game_overs = PlayerPrefs.GetInt ("num_game_overs");

			if (LEVEL == 0) {
				//giochi da capo
				LEVEL = 1;
				statistiche.reset();
			}
			loadRankings();
			giocoCaricato = true;
		}
	}
	
	
	//for resume
	public static void resumeGame(int index) {
		if (!giocoRiesumato) {
			try{
				// The entry to resume is a ranking string chosen by numeroPartitaCaricata. An
				// empty or missing entry leaves the loaded statistics unchanged.
				string data = PlayerPrefs.GetString("score" + index);
				print ("game resume: " + data);
				
				if(!string.IsNullOrEmpty(data)) {
					// Fields are read by position in the same order loadRankings writes them,
					// starting with level and score.
					string[] datum = data.Split("|".ToCharArray());
				
					LEVEL = int.Parse(datum[0]);
					statistiche.level = int.Parse(datum[0]);
					statistiche.score = int.Parse(datum[1]);
					statistiche.time = float.Parse(datum[2]);
					statistiche.prisoner_saved = int.Parse(datum[3]);
					statistiche.enemies_killed = int.Parse(datum[4]);
					statistiche.captives_killed = int.Parse(datum[5]);
					statistiche.shots = int.Parse(datum[6]);
					statistiche.levels_started = int.Parse(datum[7]);
					statistiche.levels_completed = int.Parse(datum[8]);
					statistiche.num_game_overs = int.Parse(datum[9]);
				}
				loadRankings();
				
				giocoRiesumato = true;
			}
			catch(System.Exception ex) {
				print(ex.ToString());
				LEVEL = 1;
			}
		}
	}
	
	
	//non modificare in nessun caso, la stringa "" serve a fare il workaround
	//per le chiavi stringa passate ai prefs, chiaramente non funzionano le 
	//chiavi intere. (:
	public static void loadRankings () {
		classificaPunti = new List<string> ();
		//carica la classifica
		try{
			for (int i = 0; i < SCORES_NUMBER_MAX; i++) {
				// Slots are scanned from score0 to score99, and empty ones are skipped. Gaps
				// therefore close up, and entries are renumbered when saveRankings writes them
				// back.
				string data = PlayerPrefs.GetString ("score" + i, "");
				if (!string.IsNullOrEmpty (data)) {
					print("caricato: " + data);
					classificaPunti.Add (data);
				}	
			}

			// A current entry is added only when there is a positive score and the flag is set,
			// and clearing the flag keeps it from being added twice.
			if (statistiche.score > 0) {
				//concateno
				string pacchettoDatiScore = "" + statistiche.level + "|" + statistiche.score + "|"
					+ statistiche.time + "|" + statistiche.prisoner_saved + "|" + 
						statistiche.enemies_killed + "|" + statistiche.captives_killed + "|"
							+ statistiche.shots + "|" + statistiche.levels_started + "|" +
							statistiche.levels_completed + "|" + statistiche.num_game_overs + "|";
				if (punteggioAggiornato) {
					classificaPunti.Add (pacchettoDatiScore);
					print("punteggio currenteee: " + pacchettoDatiScore);
					punteggioAggiornato = false;
				}
				
			}


			//riordino la classifica dei punteggi

			if (classificaPunti.Count > 1) {
				string tmp_value = string.Empty;
				

				// A bubble sort that swaps neighbours when the left score is higher, which leaves
				// the list in ascending score order. Scores are parsed from field 1 as floats.
				for (int j = 0; j < classificaPunti.Count; j++) {
					for (int k = 0; k < classificaPunti.Count - 1; k++) {
						string[] valori = classificaPunti[k].Split("|".ToCharArray());

						string[] valoriPlus = classificaPunti[k+1].Split("|".ToCharArray());

						float punteggio = float.Parse(valori[1]);
						float punteggioPlus = float.Parse(valoriPlus[1]);
							
						if(punteggio > punteggioPlus) {
							tmp_value = classificaPunti[k + 1];
							classificaPunti[k + 1] = classificaPunti[k];
							classificaPunti[k] = tmp_value;
						}
					}
				}
				
			}
			
			//stampo il risultato
			for (int i = 0; i < classificaPunti.Count; i++) {
				print ("score" + i + ": " + classificaPunti[i]);
			}
			
		}catch (System.Exception ex) {
			// Any failure is printed and swallowed, so the list keeps whatever it held at that
			// point.
			print ("...è successo!!!: " + ex);
		}
		print ("LOAD CLASSIFICA level : " + LEVEL);
	}

	//salva la classifica
	public static void saveRankings () {
		try{
			// The list is sorted lowest first: past the maximum, the lowest are the ones left out.
			int primo = System.Math.Max(0, classificaPunti.Count - SCORES_NUMBER_MAX);
			for (int i = 0; i < classificaPunti.Count; i++) {
				if(i < SCORES_NUMBER_MAX) {
					// Ranking keys share the "score" prefix with the single "score" statistic but
					// carry an index, so they never overwrite it.
					PlayerPrefs.SetString("score" + i, classificaPunti[primo + i]);
				}
			}
		}catch (System.Exception ex) {
			print ("...è successo!!!: " + ex);
		}
	}

}
