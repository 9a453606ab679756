/*
 * Refreshes the in-game heads-up texts every frame, finding each by the name of a child and its
 * grandchild. Time, score, level, captives and saved-versus-needed are read from static fields of
 * gameLogicController, statistiche and generatoreMondo. Once the level is finished the timer stops
 * updating, which freezes its last value, and the score is replaced with "---".
 */
using UnityEngine;
using UnityEngine.UI;


public class gameGUI : MonoBehaviour {

	private float startTime;

	void Start () {
		// The time shown is measured from this component's Start, so it restarts with every scene
		// load.
		startTime = Time.time;
	}


	void Update () {
		foreach (Transform child in transform) {
			if (child.name.Contains ("Button_time")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text") && !gameLogicController.quadro_finito) {
						// Rounded to whole seconds, e.g. 12.6 s elapsed shows "Time: 13s".
						childicina.gameObject.GetComponent<Text>().text = "Time: " + Mathf.Round(Time.time - startTime) + "s";
					}
				}
			}
			if (child.name.Contains ("Button_score")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text")) {
						if(!gameLogicController.quadro_finito) {
							childicina.gameObject.GetComponent<Text>().text = "Score: " + statistiche.score;
						} else {
							childicina.gameObject.GetComponent<Text>().text = "---";
						}
					}
				}
			}
			if (child.name.Contains ("Button_level")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text")) {
						childicina.gameObject.GetComponent<Text>().text = "Level: " + generatoreMondo.LEVEL;
					}
				}
			}
			if (child.name.Contains("Button_captives")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text")) {
						// CAPTIVES and SAVED are the totals kept by generatoreMondo, so this line
						// and the next show values from the current level only.
						childicina.gameObject.GetComponent<Text>().text = "Captives: " + generatoreMondo.CAPTIVES;
					}
				}
			}
			if (child.name.Contains("Button_saved")) {
				foreach (Transform childicina in child.transform) {
					if(childicina.name.Contains("Text")) {
						childicina.gameObject.GetComponent<Text>().text = "Saved: " + 
							generatoreMondo.SAVED + "/" + generatoreMondo.NUMBER_TO_SAVE;
					}
				}
			}
		}
	}
}
