/*
 * Captive that follows the marker named obiettivo_prigionieri only while the marker is visible and
 * closer than distanzaAggancio, drawing a line to it while hooked. It is destroyed on touching
 * anything whose name contains "nemico", and each destruction lowers the shared CAPTIVES count.
 */
using UnityEngine;

public class prigionieroController : MonoBehaviour {

	private Transform target;
	private NavMeshAgent agent;
	
	public float distanzaAggancio;
	
	public bool intelligente;
	
	private float fattoreLentezza; //più è basso e più è veloce!
	
	private GameObject frammentoEsplosione;
	
	// Use this for initialization
	void Start () {
		
	 	agent = GetComponent<NavMeshAgent>();
		
		GameObject obiettivo = GameObject.Find("obiettivo_prigionieri");
		frammentoEsplosione = (GameObject)Resources.Load("prefabs/frammentoEsplosione");
		
		if (obiettivo != null) {
		
			target = obiettivo.transform;
		}
		
		// Speed divisor picked per captive between 1 and 3: at 12 units away, a factor of 3 gives
		// 4 units per second.
		fattoreLentezza = Random.Range(1f,3f);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (intelligente) {
		
			// If the marker is hidden, neither branch runs, so the line keeps its last state.
			if ((target != null) && (target.gameObject.renderer.enabled)) {
			
				if (Vector3.Distance(target.position, transform.position) < distanzaAggancio) {
			
					agent.SetDestination(target.position);
					settaLaLinea(target);					
									
				} else {
				
					// Out of range, the line is hidden but the agent keeps the destination it
					// already has.
					cancellaLaLinea();
				}
			}
			
		} else {
		
			if ((target != null) && (target.gameObject.renderer.enabled) && (Vector3.Distance(target.position, transform.position) < distanzaAggancio)) {
			
				Vector3 relativePos = target.transform.position - transform.position;
				
				Quaternion rotation = Quaternion.LookRotation(relativePos);
				
				transform.rotation = rotation;
				
				rigidbody.isKinematic = false;
				
				rigidbody.velocity = relativePos / fattoreLentezza;
				
				settaLaLinea(target);
			
			} else {
			
				cancellaLaLinea();
			}
		}
	}
	
	void OnCollisionEnter(Collision collision) {
	
		foreach (ContactPoint contact in collision.contacts) {
			
			// The name test is case-insensitive, and the break stops after the first enemy
			// contact, so one collision yields one explosion and one sound.
			if (contact.otherCollider.gameObject.name.ToLower().Contains("nemico")) {
				
				//ESPLOSIONE
				ServizioGenerico.creaCerchioEsploso(transform.position, Quaternion.identity, 50f, new Color(0.3f,0.3f,0.3f));
				ServizioGenerico.creaGUIvolatile(transform.position, Vector3.up * 10, "killed!");
				
				GameObject soundController = GameObject.Find("soundController");
				soundController.GetComponent<soundController>().suona_esplosioneNemico();
				
				Destroy(gameObject);
				
				break;
			}
		}
	}
	
	
	void settaLaLinea(Transform obiettivo) {
	
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		
			lineRenderer.SetPosition(0, obiettivo.position);
            lineRenderer.SetPosition(1, transform.position);
		
			lineRenderer.enabled = true;
	}
	
	void cancellaLaLinea() {
	
		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		
			lineRenderer.enabled = false;
	}
	
	/// <summary>
	/// This runs for every destruction of this object, including scene unload, not only for enemy
	/// kills.
	/// </summary>
	void OnDestroy() {
	
		generatoreMondo.CAPTIVES --;
	}

}
