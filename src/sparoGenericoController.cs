using UnityEngine;

public class sparoGenericoController : MonoBehaviour {
	
	GameObject protagonista;
	GameObject cannone;
	GameObject mirino;
	static GameObject frammentoEsplosione;
	
	// Use this for initialization
	void Start () {
		
		protagonista = GameObject.Find("obiettivo_camminata");
		
		cannone = GameObject.Find("cannone");
		mirino = GameObject.Find("mirino");
		
		// questo if serve solo perché ho usato il cutscene editor di unity
		// che fa generare nuovi sparo nelle cut scene che non hanno bisogno di script
		if(protagonista!=null) {
			Vector3 direzione = cannone.transform.position - mirino.transform.position;
			rigidbody.velocity = direzione.normalized *-100;
		}
		
		frammentoEsplosione = (GameObject) Resources.Load("prefabs/frammentoEsplosione");
		
		statistiche.shots++;
		
		// suona rumore sparo
		GameObject.Find("soundController").GetComponent<soundController>().suona_sparo();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/* Si entra qui solo se collidono due cose che hanno almeno una rigidbody attiva. 
	 * Questo proiettile ne ha una sempre per via della sua velocità. 
	 * Invece il nemico e il prigioniero ne hanno una solo quando per via
	 * della collisione hanno una caduta.
	 */ 
	void OnCollisionEnter(Collision collision) {
		
		foreach (ContactPoint contatto in collision.contacts) {
			
			// ogni collisione ha due collider: questo (cioè del proiettile) ed un altro.
			// Contact point permette di sapere quale di questi è il sparo stesso e quale 
			// è l'altro punto di contatto: esso sarà il punto dove sparo and obj A collidono.
			
			
			// i nemici si distruggeranno al contrario dei prigionieri che verranno solo catturati.
			
			if(contatto.otherCollider.name.ToLower().Contains("nemico")){
				
				ServizioGenerico.creaCerchioEsploso(transform.position, Quaternion.identity, 50f, new Color(.1f, .3f, .1f) );
				
				ServizioGenerico.creaEsplosione(
						frammentoEsplosione,
						transform.position, 
						(Material) Resources.Load("materials/nemico")
					);
				
				ServizioGenerico.creaGUIvolatile(transform.position, Vector3.up*10, "killed!");
				
				Destroy (contatto.otherCollider.gameObject); // distrugge nemico
				
				// do un suono di esplosione
				GameObject.Find("soundController").GetComponent<soundController>().suona_esplosioneNemico();
				
				statistiche.enemies_killed++;
				statistiche.score += 10;
				
				break;
				
			} else
			
			if(contatto.otherCollider.name.ToLower().Contains("prigioniero")){
				
				ServizioGenerico.creaCerchioEsploso(transform.position, Quaternion.identity, 50f, new Color(.3f, .3f, .3f) );
				
				ServizioGenerico.creaEsplosione(
						frammentoEsplosione,
						transform.position, 
						(Material) Resources.Load("materials/prigioniero")
					);
				
				ServizioGenerico.creaGUIvolatile(transform.position, Vector3.up*10, "killed!");
				
				Destroy (contatto.otherCollider.gameObject); // distrugge prigioniero
				
				GameObject.Find("soundController").GetComponent<soundController>().suona_esplosioneNemico();
				
				statistiche.captives_killed++;
				
				break;
				
			}
			
		}
		
		ServizioGenerico.creaCerchioEsploso(transform.position, transform.rotation, 10f, new Color(.3f, .3f, .3f) );
		
		// do un suono di scontro
		GameObject.Find("soundController").GetComponent<soundController>().suona_collisioneSparo();
		
		Destroy(this.gameObject);
	}
}
