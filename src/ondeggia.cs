/*
 * Pulses an object's localScale on the enabled axes with a sine wave; Start gives each axis a
 * random phase so copies do not pulse in step.
 */
using UnityEngine;

public class ondeggia : MonoBehaviour {
	
	public float velocity;
	public float grandezzaAggiunta;
	public bool cambiaX;
	public bool cambiaY;
	public bool cambiaZ;
	
	float modificaGrandezzaX;
	float modificaGrandezzaY;
	float modificaGrandezzaZ;
	
	float sfasamentoX;
	float sfasamentoY;
	float sfasamentoZ;
	
	void Start () {
	

		modificaGrandezzaX = 0;
		modificaGrandezzaY = 0;
		modificaGrandezzaZ = 0;
		
		sfasamentoX = Random.Range(-2f,2f);
		sfasamentoY = Random.Range(-2f,2f);
		sfasamentoZ = Random.Range(-2f,2f);
	}
	
	// Update is called once per frame
	void Update () {
	
		if (cambiaX) {
			// The step is a rate times deltaTime, so the scale swings around its start by about
			// grandezzaAggiunta divided by velocity rather than drifting.
			modificaGrandezzaX = Mathf.Sin (Time.time * velocity  + sfasamentoX) * Time.deltaTime * grandezzaAggiunta;
		}

		if (cambiaY) {
			modificaGrandezzaY = Mathf.Sin (Time.time * velocity  + sfasamentoY) * Time.deltaTime * grandezzaAggiunta;
		}
		
		if (cambiaZ) {
			// Z uses Cos, which puts it a quarter cycle off the other axes before the random phase
			// is added.
			modificaGrandezzaZ = Mathf.Cos (Time.time * velocity  + sfasamentoZ) * Time.deltaTime * grandezzaAggiunta;
		}
		
		Ondeggia();
	}
	
	
	void Ondeggia() {
	
		float nuovaGrandezzaX = transform.localScale.x;
		float nuovaGrandezzaY = transform.localScale.y;
		float nuovaGrandezzaZ = transform.localScale.z;
		
		transform.localScale = new Vector3(nuovaGrandezzaX + modificaGrandezzaX,
											nuovaGrandezzaY + modificaGrandezzaY,
											nuovaGrandezzaZ + modificaGrandezzaZ);
	}
	
}
