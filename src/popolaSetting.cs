/*
 * Shows the current game settings as text. Start fills one label list per setting, and every frame
 * Update writes the label for each generatoreMondo value into the child Text whose name contains
 * the matching key, styled yellow bold italic.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class popolaSetting : MonoBehaviour {
	
	
	private List<string> camera;
	private List<string> difficulty;
	private List<string> enemy_speed;
	private List<string> enemy_number;

	// Use this for initialization
	void Start () {
	
		camera = new List<string>();
		difficulty = new List<string>();
		enemy_speed = new List<string>();
		enemy_number = new List<string>();
		
		// List order must match the 1-based setting numbers, because Update reads the entry at
		// value minus one; CAMERA_MODE 4 shows "Dynamic".
		camera.Add("Normal");
		camera.Add("Map");
		camera.Add("Dynamic Map");
		camera.Add("Dynamic");
		
		difficulty.Add("Normal");
		difficulty.Add("High");
		
		enemy_number.Add("Normal");
		enemy_number.Add("Low");
		
		enemy_speed.Add("Normal");
		enemy_speed.Add("Slow");
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Only direct children are scanned, and any child whose name merely contains the key is
		// updated.
		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_camera")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			// A value outside 1 to the list length throws ArgumentOutOfRangeException here.
			child.gameObject.GetComponent<Text>().text = camera[generatoreMondo.CAMERA_MODE - 1];
		}
	
		}
		
		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_difficult")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = difficulty[generatoreMondo.GAME_DIFFICULTY - 1];
		}
	
		}
		
		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_enemy_num")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			child.gameObject.GetComponent<Text>().text = enemy_number[generatoreMondo.ENEMY_NUMBER - 1];
		}
	
		}
		
		foreach (Transform child in transform) {
		
		if (child.name.Contains("Text_enemy_speed")) {
		
			child.gameObject.GetComponent<Text>().color = Color.yellow;
			child.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
			// ENEMY_SPEED 2 reads index 1, which shows "Slow".
			child.gameObject.GetComponent<Text>().text = enemy_speed[generatoreMondo.ENEMY_SPEED - 1];
		}
	
		}
	
	}
}
