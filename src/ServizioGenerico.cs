/*
 * Static helpers that spawn effects: scattered fragments, an expanding ring and floating text.
 * creaEsplosione calls creaFrammento 5 to 9 times, since the integer Random.Range excludes its
 * maximum. Each fragment gets a random uniform scale and a random velocity and spin. The ring and
 * text helpers load their prefabs from Resources by path on every call, then set up the new
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ServizioGenerico : MonoBehaviour {

	static private GameObject cerchioEsplosivo;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//crea un frammento 
	static public void creaFrammento(GameObject pezzo,Vector3 pos,Material mat)
	{
		print("esplosione....!!! frammento...");
		// A null prefab makes the call spawn nothing.
		if(pezzo!=null)
		{
			GameObject temp=(GameObject)Instantiate(pezzo,pos,Quaternion.identity);

			float scala=Random.Range(5f,10f);
			
			temp.transform.localScale=new Vector3(scala,scala,scala);
			// onUnitSphere times 20 gives a speed of exactly 20 in a random direction.
			temp.rigidbody.velocity=Random.onUnitSphere*20;
			temp.rigidbody.angularVelocity=Random.onUnitSphere*10;
			temp.renderer.material=mat;
		}

	}

	static public void creaEsplosione(GameObject pezzo,Vector3 pos,Material mat)
	{
		print("esplosione....!!!...");
		int conta=Random.Range(5,10);
		//crea pezzi a caso
		for(int a=0;a<conta;a=a+1)
		{
			creaFrammento(pezzo,pos,mat);
		}

	}



	static public void creaCerchioEsploso(Vector3 posizione, Quaternion rotazione, float grandezzaMassima,Color colore)
	{
		cerchioEsplosivo=(GameObject)Resources.Load("prefabs/cerchioEsplosivo");
		GameObject t=(GameObject)Instantiate(cerchioEsplosivo,posizione,rotazione);
		// grandezza is the scale at which the ring destroys itself.
		t.GetComponent<auraEsplosivaController>().grandezza=grandezzaMassima;
		t.GetComponent<auraEsplosivaController>().colore=colore;
	}


	static public void creaGUIvolatile(Vector3 posizione, Vector3 velocitas, string testo)
	{
		GameObject t;
		GameObject prefabVolatile=(GameObject)Resources.Load("prefabs/volatile_GUI");
		t=(GameObject)Instantiate(prefabVolatile,posizione,Quaternion.identity);
		// The prefab needs a Rigidbody, or this line fails.
		t.rigidbody.velocity=velocitas;
		// Walks canvas_volatile, then Button_volatile, then Text children by substring match and
		// sets the text on every match.
		foreach(Transform figlio in t.transform)
		{
			if(figlio.name.Contains("canvas_volatile"))
			{
				foreach(Transform piu_figlio in figlio.transform)
				{
					if(piu_figlio.name.Contains("Button_volatile"))
					{
						foreach(Transform altro_figlio in piu_figlio.transform)
						{
							if(altro_figlio.name.Contains("Text"))
							{
								altro_figlio.gameObject.GetComponent<Text>().text=testo;
							}
						}
					}
				}
			}
		}

	}
}
