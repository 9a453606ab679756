/*
 * Draws a pulsing line from this object to PROTAGONISTA and scores a rescue when a prisoner enters
 * its trigger. The line's width grows at 5 per second from 0 to 5, then snaps back to 0, so it
 * pulses about once a second.
 */
using UnityEngine;

public class SalvataggioOminoController : MonoBehaviour {
	
	private float maxLineSize;
	private float minLineSize;
	private float lineSize;
	private GameObject obiettivo;

	// Use this for initialization
	void Start () {
		maxLineSize=5;
		minLineSize=0;
		lineSize=0;
		// Looked up only once, so if it is missing at start the line is never drawn.
		obiettivo=GameObject.Find("PROTAGONISTA");
	}
	
	// Update is called once per frame
	void Update () {
		//----accendimento parallelo=magia
		if(obiettivo!=null)
		{
			LineRenderer line = GetComponent<LineRenderer>();
			
			line.SetPosition(0,transform.position);
			line.SetPosition(1,obiettivo.transform.position);
			line.SetWidth(lineSize,lineSize);
			
			lineSize+=5*Time.deltaTime;
			if (lineSize>=maxLineSize)
			{
				lineSize=0;
			}
		}

	}

	
	
	void OnTriggerEnter(Collider other)
	{
		// Name match ignores case and accepts any name that contains the word.
		if(other.name.ToLower().Contains("prigioniero"))
		{
			ServizioGenerico.creaCerchioEsploso(other.gameObject.transform.position,Quaternion.identity,50,new Color(0.3f,0.3f,0.3f));
			
			//creazione messaggio di 'saved!'
			ServizioGenerico.creaGUIvolatile(other.transform.position,Vector3.up*10,"saved!");
			// One rescue adds to both counters and is worth 50 points. It also shows a ring,
			// floating text and a sound.
			generatoreMondo.SAVED++;	
			statistiche.prisoner_saved++;
			statistiche.score+=50;
			
			//soundcontroller
			GameObject.Find("soundController").GetComponent<soundController>().suona_saved();
			
			//PREVENIRE CICLO INFINITO
			
			Destroy(other.gameObject);
			
		}
	}
}
