/*
 * Player controller. Each frame it moves toward the point reported by the
 * GestioneMovimentiBersaglio on movimento_protagonista, showing the obiettivo_camminata marker
 * there, and then reads two touch buttons. The direction button drops the obiettivo_prigionieri
 * marker that captives follow, and the fire button spawns projectiles from cannone. Touching an
 * enemy while quadro_finito is false sets the game over flag.
 */
using UnityEngine;

public class protagonistaController : MonoBehaviour {

	GameObject guiButtonDirezione;
	GameObject guiButtonFire;
	GameObject bersaglio;
	public float distanzaAggancio;
	public GameObject projectile;
	
	float nextFire;
	GameObject cannone;
	
	/// <summary>
	/// Start overrides this to 0.05 seconds between shots, so the Inspector value has no effect.
	/// </summary>
	public float fireRate = .01f;
	
	// Use this for initialization
	void Start () {
	
		guiButtonDirezione = GameObject.Find("GUIButtonDirection");
		guiButtonFire = GameObject.Find("GUIButtonFire");
		
		bersaglio = GameObject.Find("movimento_protagonista");
		cannone = GameObject.Find("cannone");
		
		projectile = (GameObject)Resources.Load("prefabs/sparoGenerico");
		
		fireRate = .05f;
	}
	
	// Update is called once per frame
	void Update () {
	
		moveWithTarget();
		gestioneBottoni();
	
	}
	
	void moveWithTarget() {
	
		if (bersaglio != null) {
					
			GameObject obiettivoVisualizzato = GameObject.Find("obiettivo_camminata");
				
			if (obiettivoVisualizzato != null) {
				
				obiettivoVisualizzato.renderer.enabled = true;
				obiettivoVisualizzato.light.enabled = true;
				
				obiettivoVisualizzato.transform.position = bersaglio.GetComponent<GestioneMovimentiBersaglio>().worldPosition;
				// The marker is set to the player's height so the look direction stays horizontal.
				obiettivoVisualizzato.transform.position = new Vector3(obiettivoVisualizzato.transform.position.x, transform.position.y, obiettivoVisualizzato.transform.position.z);
				
				Vector3 relativePos = obiettivoVisualizzato.transform.position - transform.position;
				
				Quaternion rotation = Quaternion.LookRotation(relativePos);
				
				transform.rotation = rotation;
				
				if (bersaglio.GetComponent<GestioneMovimentiBersaglio>().premuto) {
					
					// Velocity equals the offset, so the player slows as it closes in: 8 units
					// away it moves at 8 units per second.
					rigidbody.velocity = relativePos;
				
				} else {
				
					rigidbody.velocity = Vector3.zero;
					rigidbody.angularVelocity = Vector3.zero;
				}
			
			}
		
		} else {
			
			GameObject obiettivoVisualizzato = GameObject.Find("obiettivo_camminata");
				
			if (obiettivoVisualizzato != null) {
				
				// Without a movimento_protagonista object, the player is held still and the marker
				// is hidden.
				rigidbody.velocity = Vector3.zero;
				rigidbody.angularVelocity = Vector3.zero;
				
				obiettivoVisualizzato.renderer.enabled = false;
				obiettivoVisualizzato.light.enabled = false;
			}
		}
	}
	
	void gestioneBottoni() {
	
		if (gameLogicController.quadro_finito == false) {
	
			if ((guiButtonDirezione != null) && (guiButtonDirezione.GetComponent<GestioneTouchButton>().premuto)) {
			
				print("promuto cazzo");
				
				// The marker is placed only while the movement touch is not pressed, and only at
				// points within distanzaAggancio of the player.
				if ((bersaglio != null) && (bersaglio.GetComponent<GestioneMovimentiBersaglio>().premuto == false)) {
					
					GameObject obiettivoPrigionieri = GameObject.Find("obiettivo_prigionieri");
			
					if ((obiettivoPrigionieri != null) && (Vector3.Distance(transform.position, bersaglio.GetComponent<GestioneMovimentiBersaglio>().worldPosition) < distanzaAggancio)) {
				
						obiettivoPrigionieri.renderer.enabled = true;
						obiettivoPrigionieri.light.enabled = true;
						
						obiettivoPrigionieri.transform.position = bersaglio.GetComponent<GestioneMovimentiBersaglio>().worldPosition;
						obiettivoPrigionieri.transform.position = new Vector3(obiettivoPrigionieri.transform.position.x, transform.position.y, obiettivoPrigionieri.transform.position.z);
					
					}
				}
			}
		
			if ((guiButtonFire != null) && (guiButtonFire.GetComponent<GestioneTouchButton>().premuto)) {
			
				print("promuto fire");
			
				if ((cannone != null) && (projectile != null) && (Time.time > nextFire)) {
			
					Instantiate (projectile, cannone.transform.position, transform.rotation);
					// nextFire starts at 0, so the first shot fires at once; after that, shots
					// come at most every fireRate seconds, about 20 per second.
					nextFire = Time.time + fireRate;
				}
					
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
	
		foreach (ContactPoint contact in collision.contacts) {
			
			// The quadro_finito check keeps enemy contact after the level ends from causing game
			// over.
			if (contact.otherCollider.gameObject.name.ToLower().Contains("nemico") && (gameLogicController.quadro_finito == false)) {
				
				//APPLICA LE REGOLE DI GAMEOVER
				
				gameLogicController.gameOver = true;
				
				break;
			}
		}
	}
}
