/*
 * Shows the end-of-level panel once gameLogicController flags the level as finished. It counts the
 * score up on screen, playing a tick sound while it counts, and fills the level, score, kills and
 * captives texts found by child name. Only after the count reaches statistiche.score does pressing
 * the FIRE touch button do anything. A completed level then advances generatoreMondo.LEVEL and
 * marks the score for the rankings. Either outcome reloads the "game" scene, so a failed level is
 * replayed at the same level number.
 */
using UnityEngine;
using UnityEngine.UI;


public class endGameGui : MonoBehaviour {

	/// <summary>
	/// Set once the displayed score has caught up with the real one, and it gates both the "Press
	/// FIRE" prompt and the FIRE handling.
	/// </summary>
	private bool puoiProcedere;
	private float punteggioStampato;
	private bool conteggioIniziato;
	private GameObject buttonFIRE;
	private bool quadroAumentato;
	private bool loadedLevel;

	void Start () {
		puoiProcedere = false;
		punteggioStampato = 0;
		conteggioIniziato = false;

		buttonFIRE = GameObject.Find("GUIButtonFire");

		quadroAumentato = false;
		loadedLevel = false;
	}


	void Update () {
		// The flag keeps the two InvokeRepeating calls from being registered again on every frame
		// after the level ends.
		if (!conteggioIniziato && gameLogicController.quadro_finito) {
			conteggioIniziato = true;
			// Both repeats start five seconds after the end, leaving time for the panel to rise
			// into view before the count begins.
			InvokeRepeating("scriviPunteggioGraduale", 5, 0.0001f);
			InvokeRepeating("suonaPunteggio", 5, 0.1f);
		}

		// Children are matched by substring of their name, so renaming a UI object in the scene
		// silently stops its text from updating.
		foreach (Transform child in transform) {
			if (child.name.Contains ("Text_level")) {
				if(gameLogicController.level_completed && !gameLogicController.gameOver) {
					child.gameObject.GetComponent<Text>().text = "LEVEL\nCOMPLETED!";
				} 
				if(gameLogicController.gameOver && !gameLogicController.level_completed) {
					child.gameObject.GetComponent<Text>().text = "LEVEL\nFAILED!";
				}
			} 
			if (child.name.Contains ("Text_press")) {
				if(puoiProcedere) {
					if(gameLogicController.level_completed && !gameLogicController.gameOver) {
						child.gameObject.GetComponent<Text>().text = "Press FIRE to\nproceed...";
					}
					if(gameLogicController.gameOver && !gameLogicController.level_completed) {
						child.gameObject.GetComponent<Text>().text = "Press FIRE to\n reload...";
					}
				}
			}
			if (child.name.Contains ("Button_score")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text")) {
						childicina.gameObject.GetComponent<Text>().text = "Score: " + punteggioStampato;
					}
				}
			}
			if (child.name.Contains ("Button_killed")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text")) {
						childicina.gameObject.GetComponent<Text>().text = "Enemies killed: " + 
						                       statistiche.enemies_killed;
					}
				}
			}
			if (child.name.Contains("Button_saved")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text")) {
						childicina.gameObject.GetComponent<Text>().text = "Captives saved: " + 
						                       statistiche.prisoner_saved;
					}
				}
			}
		}

		// Requiring puoiProcedere means a FIRE press during the score count is ignored and does
		// not skip it.
		if (buttonFIRE.GetComponent<GestioneTouchButton> ().premuto && puoiProcedere) {
			foreach (Transform child in transform) {
				if (child.name.Contains ("Text_press")) {
					if(puoiProcedere) {
						if(gameLogicController.level_completed && !gameLogicController.gameOver) {
							child.gameObject.GetComponent<Text>().text = "Loading...";
						}
						if(gameLogicController.gameOver && !gameLogicController.level_completed) {
							child.gameObject.GetComponent<Text>().text = "Loading...";
						}
					}
				} 
			}
			
			// quadroAumentato and loadedLevel make the level increase and the scene load happen
			// once, even though the button can stay pressed over several frames before the new
			// scene replaces this one.
			if(!quadroAumentato && gameLogicController.level_completed) {
				generatoreMondo.LEVEL += 1;
				quadroAumentato = true;
				generatoreMondo.punteggioAggiornato = true;
			}
			
			if(!loadedLevel) {
				Application.LoadLevel("game");
				loadedLevel = true;
			}
		}

		// Stops the rising parent body once it passes y = 20, holding the panel in place in front
		// of the camera.
		if(transform.parent.transform.position.y > 20) {
			transform.parent.rigidbody.velocity = Vector3.zero;
		}
	}

	void scriviPunteggioGraduale() {
		if (conteggioIniziato) {
			// Adds 10 per call and then snaps to the exact value. For a score of 25 the shown
			// values are 10, 20, 30 and then 25, and the last step also sets puoiProcedere.
			if (punteggioStampato < statistiche.score) {
				punteggioStampato += 10;
			} else {
				punteggioStampato = statistiche.score;
				puoiProcedere = true;
			}
		}
	}

	void suonaPunteggio() {
		// The tick sound stops on its own once puoiProcedere is set.
		if (conteggioIniziato && !puoiProcedere) {
			GameObject.Find("soundController").GetComponent<soundController>().suona_scoreUp();
		}
	}
}
