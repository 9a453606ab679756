/*
 * Settings panel: each public setting method steps one generatoreMondo value to the next and wraps
 * past the last back to the first, and popolaSetting then shows the new value. Update halts the
 * rising panel above y 40, and backToHome brings back the main menu.
 */
using UnityEngine;

public class settingController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.position.y > 40) {
		
			rigidbody.velocity = Vector3.zero;
		}

	}
	
	
	public void camera() {
		
		// Stepping past CAMERA_MODE_DYNAMIC wraps to CAMERA_MODE_NORMAL, so repeated presses cycle
		// through every mode.
		generatoreMondo.CAMERA_MODE++;
		
		if (generatoreMondo.CAMERA_MODE > generatoreMondo.CAMERA_MODE_DYNAMIC) {
		
			generatoreMondo.CAMERA_MODE = generatoreMondo.CAMERA_MODE_NORMAL;
		}
		
	}
	
	public void difficulty() {
		
		generatoreMondo.GAME_DIFFICULTY++;
		
		if (generatoreMondo.GAME_DIFFICULTY > generatoreMondo.GAME_DIFFICULTY_HIGH) {
		
			generatoreMondo.GAME_DIFFICULTY = generatoreMondo.GAME_DIFFICULTY_NORMAL;
		}
		
	}
	
	public void enemy_speed() {
		
		generatoreMondo.ENEMY_SPEED++;
		
		// Pressing while on ENEMY_SPEED_SLOW goes above it and wraps back to ENEMY_SPEED_NORMAL.
		if (generatoreMondo.ENEMY_SPEED > generatoreMondo.ENEMY_SPEED_SLOW) {
		
			generatoreMondo.ENEMY_SPEED = generatoreMondo.ENEMY_SPEED_NORMAL;
		}
		
	}
	
	public void enemy_number() {
		
		generatoreMondo.ENEMY_NUMBER++;
		
		if (generatoreMondo.ENEMY_NUMBER > generatoreMondo.ENEMY_NUMBER_LOW) {
		
			generatoreMondo.ENEMY_NUMBER = generatoreMondo.ENEMY_NUMBER_NORMAL;
		}

	}
	

	
	/// <summary>
	/// Same return sequence as the other panels: flash the light of sole, put the main menu at y 10
	/// rising, park this panel at y -30, and lift the camera to y 3000 following the main menu.
	/// </summary>
	public void backToHome() {
		
		float flashing = Random.Range(0.1f,0.5f);
		//flash
		GameObject sole = GameObject.Find("sole");
		if (sole != null) {
			sole.light.color = new Color(flashing,flashing,flashing);
		}
		
		GameObject mainMenu 		= GameObject.Find("mainMenu");
		GameObject settingsMenu 	= GameObject.Find("settingsMenu");
		
		mainMenu.transform.position 		= new Vector3(mainMenu.transform.position.x, 10, mainMenu.transform.position.z);
		settingsMenu.transform.position 	= new Vector3(settingsMenu.transform.position.x, -30, settingsMenu.transform.position.z);
		
		
		mainMenu.rigidbody.velocity = Vector3.up * 8;
		settingsMenu.rigidbody.velocity 	= Vector3.zero;
		
		GameObject mainCamera 	= GameObject.Find("Main Camera");
		
		//CAMERA
		mainCamera.transform.position = new Vector3(mainCamera.transform.position.x,3000,mainCamera.transform.position.z);
		
		mainCamera.GetComponent<SmoothFollow>().target = mainMenu.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;
	
	}
}
