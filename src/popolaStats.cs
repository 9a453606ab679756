/*
 * Fills a stats panel from the static counters in statistiche. Every frame it scans the direct
 * children of this object and, for each child whose name contains a known key, sets that Text to
 * the matching counter in yellow bold italic. Nothing is cached, so a counter changed elsewhere
 * shows up on the next frame, at the cost of several child scans and repeated GetComponent calls
 * per frame.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class popolaStats : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {

		// Each key is a substring test, so a child named Text_score10 would also receive the
		// score.
		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_score1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			// Concatenating with the empty string turns the counter into text without a format, so
			// 42 shows as "42".
			child.gameObject.GetComponent<Text>().text = "" + statistiche.score;
		}
	
		}


		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_level1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.level;
		}
	
		}

		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_time1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			// Time is followed by a unit, so 75 becomes "75 seconds"; no conversion to minutes is
			// made.
			child.gameObject.GetComponent<Text>().text = "" + statistiche.time + " seconds";
		}
	
		}

		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_saved1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.prisoner_saved;
		}
	
		}

		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_saved1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.prisoner_saved;
		}
	
		}

		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_en_killed1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.enemies_killed;
		}
	
		}

		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_cap_killed1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.captives_killed;
		}
	
		}

		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_shots1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.shots;
		}
	
		}

		// Levels started, levels completed and game overs are cumulative counters shown as they
		// stand; no ratio between them is derived.
		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_started1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.levels_started;
		}
	
		}

		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_completed1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.levels_completed;
		}
	
		}

		// A child whose name matches none of the keys is left untouched.
		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_gameover1")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = "" + statistiche.num_game_overs;
		}
	
		}

	}

}
