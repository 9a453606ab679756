/*
 * Enemy that chases the object named PROTAGONISTA, either through its NavMeshAgent when
 * intelligente is set or by driving its rigidbody otherwise. Update looks the target up again
 * while it is missing, so a target that appears after Start is still found.
 */
using UnityEngine;

public class nemicoController : MonoBehaviour {

	private Transform target;
	private NavMeshAgent agent;
	
	public bool intelligente;
	
	private GameObject frammentoEsplosione;
	private GameObject obiettivo;
	
	// Use this for initialization
	void Start () {
		
	
		agent = GetComponent<NavMeshAgent>();
		
		obiettivo = GameObject.Find("PROTAGONISTA");
		frammentoEsplosione = (GameObject)Resources.Load("prefabs/frammentoEsplosione");
		
		if (obiettivo != null) {
		
			target = obiettivo.transform;
		}
		
		//ESPLOSIONE
		ServizioGenerico.creaCerchioEsploso(transform.position, Quaternion.identity, 50f, new Color(0.1f,0.3f,0.1f));
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if (obiettivo == null) {
		
			obiettivo = GameObject.Find("PROTAGONISTA");
		}
		
		if (obiettivo != null) {
		
			target = obiettivo.transform;
		}
	
		if (intelligente) {
		
				// Steering happens only while the target's renderer is enabled; otherwise the
				// agent keeps its last destination.
				if ((target != null) && (target.gameObject.renderer.enabled)) {
				
				
					agent.SetDestination(target.position);					
					agent.Resume();
					
				}
			
		} else {
		
			if (target != null) {
				
				Vector3 relativePos = target.transform.position - transform.position;
				
				Quaternion rotation = Quaternion.LookRotation(relativePos);
				
				transform.rotation = rotation;
				
				rigidbody.isKinematic = false;
				
				int fattoreLentezza = 1;
				
				if (generatoreMondo.ENEMY_SPEED == generatoreMondo.ENEMY_SPEED_SLOW) {
				
					fattoreLentezza = 2;
				}
				
				// Velocity is the raw offset, so speed grows with distance: 20 units away gives 20
				// units per second, halved when ENEMY_SPEED is the slow setting.
				rigidbody.velocity = relativePos / fattoreLentezza;
				
				
			}
		}

	}
	
	void OnDestroy() {
		
	}

}
