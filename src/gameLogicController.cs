/*
 * Decides when a level is won or lost by comparing generatoreMondo's saved and captive counts with
 * the number required. It sets the static flags that endGameGui and gameGUI poll. On the first
 * finishing frame it launches the end panel upward from the player's position, points the camera
 * at it, and records the result and elapsed time in statistiche.
 */
using UnityEngine;

public class gameLogicController : MonoBehaviour {

	private float startTime;
	public static bool gameOver;
	public static bool level_completed;
	public static bool quadro_finito;
	private GameObject sigla;
	private GameObject camera;
	private GameObject obiettivo;

	// Use this for initialization
	void Start () {
		startTime = Time.time;
		// The flags are static and outlive scene loads, so they must be cleared here for each new
		// level.
		gameOver = false;
		level_completed = false;
		quadro_finito = false;
		
		sigla = GameObject.Find ("endGame");
		camera = GameObject.Find ("Main Camera");
		obiettivo = GameObject.Find ("PROTAGONISTA");
	}
	
	// Update is called once per frame
	void Update () {
		//se premo BACK torno al mainMenu
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel("mainMenu");
		}
	
		// The quadro_finito check makes the end block below run exactly once per level.
		if (!quadro_finito) {
			if(generatoreMondo.SAVED >= generatoreMondo.NUMBER_TO_SAVE) {
				//hai vinto
				gameOver = false;
				level_completed = true;
				quadro_finito = true;
			}
		
			// Lost when the captives counted are fewer than still needed. For example, 3 needed, 1
			// saved and 1 captive gives 1 < 2.
			if(generatoreMondo.CAPTIVES < generatoreMondo.NUMBER_TO_SAVE - generatoreMondo.SAVED) {
				//hai perso
				gameOver = true;
				level_completed = false;
				quadro_finito = true;
			}
			
			if(gameOver || level_completed) {
				// The panel starts at ground height under the player and rises at 8 units/s.
				// endGameGui halts it above y = 20.
				sigla.transform.position = new Vector3(obiettivo.transform.position.x, 0, obiettivo.transform.position.z);
				sigla.rigidbody.velocity = Vector3.up * 8f;
				camera.GetComponent<SmoothFollow>().target = sigla.transform;
				camera.GetComponent<SmoothFollow>().distance = 10f;
				camera.GetComponent<SmoothFollow>().height = 1;

				//se hai vinto
				if(level_completed) {
					statistiche.levels_completed++;
					GameObject.Find("soundController").GetComponent<soundController>().suona_saved();
				}
				//se hai perso
				if(gameOver) {
					GameObject.Find("soundController").GetComponent<soundController>().suona_esplosioneNemico();
					statistiche.num_game_overs++;
				}

				// Seconds played on this level are rounded and added to the running total that
				// saveGame stores.
				statistiche.time += Mathf.Round(Time.time - startTime);
				quadro_finito = true;
			}
		}
	}
}
