/*
 * Ranking panel: Update halts the panel once it rises above y 40, backToHome returns to the main
 * menu, and next and prev page the shared popolaClassifica.indice by ten.
 */
using UnityEngine;

public class rankingController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.position.y > 40) {
		
			rigidbody.velocity = Vector3.zero;
		}
	
	}
	

	
	public void backToHome() {
		
		// A random grey between 0.1 and 0.5 is set on the light of sole as a flash.
		float flashing = Random.Range(0.1f,0.5f);
		//flash
		GameObject sole = GameObject.Find("sole");
		if (sole != null) {
			sole.light.color = new Color(flashing,flashing,flashing);
		}
		
		GameObject mainMenu 		= GameObject.Find("mainMenu");
		GameObject rankingsMenu 	= GameObject.Find("rankingsMenu");
		
		// The main menu restarts at y 10 rising at 8 units per second, while the ranking panel is
		// parked at y -30 and halted.
		mainMenu.transform.position 		= new Vector3(mainMenu.transform.position.x, 10, mainMenu.transform.position.z);
		rankingsMenu.transform.position 	= new Vector3(rankingsMenu.transform.position.x, -30, rankingsMenu.transform.position.z);
		
		
		mainMenu.rigidbody.velocity = Vector3.up * 8;
		rankingsMenu.rigidbody.velocity 	= Vector3.zero;
		
		GameObject mainCamera 	= GameObject.Find("Main Camera");
		
		//CAMERA
		mainCamera.transform.position = new Vector3(mainCamera.transform.position.x,3000,mainCamera.transform.position.z);
		
		mainCamera.GetComponent<SmoothFollow>().target = mainMenu.transform;
		mainCamera.GetComponent<SmoothFollow>().distance = 55;
		mainCamera.GetComponent<SmoothFollow>().height = 10;
	
	}
	
	public void next() {
		
		popolaClassifica.indice += 10;
		
		// The clamp keeps a full page: with SCORES_NUMBER_MAX 50, indice 40 plus 10 is 50, which
		// is clamped back to 40.
		if (popolaClassifica.indice > (generatoreMondo.SCORES_NUMBER_MAX - 10)) {
		
			popolaClassifica.indice = generatoreMondo.SCORES_NUMBER_MAX - 10;
		}
	}
	
	public void prev() {
	
		popolaClassifica.indice -= 10;
		
		// From 5, prev gives -5, which is clamped to 0.
		if (popolaClassifica.indice < 0) {
		
			popolaClassifica.indice = 0;
		}
	}

}
