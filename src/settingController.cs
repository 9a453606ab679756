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
		
		generatoreMondo.CAMERA_MODE++;
		
		if (generatoreMondo.CAMERA_MODE > 4) {
		
			generatoreMondo.CAMERA_MODE = 1;
		}
		
	}
	
	public void difficulty() {
		
		generatoreMondo.GAME_DIFFICULTY++;
		
		if (generatoreMondo.GAME_DIFFICULTY > 2) {
		
			generatoreMondo.GAME_DIFFICULTY = 1;
		}
		
	}
	
	public void enemy_speed() {
		
		generatoreMondo.ENEMY_SPEED++;
		
		if (generatoreMondo.ENEMY_SPEED > 2) {
		
			generatoreMondo.ENEMY_SPEED = 1;
		}
		
	}
	
	public void enemy_number() {
		
		generatoreMondo.ENEMY_NUMBER++;
		
		if (generatoreMondo.ENEMY_NUMBER > 2) {
		
			generatoreMondo.ENEMY_NUMBER = 1;
		}

	}
	

	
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
