using UnityEngine;

public class mattoneController : MonoBehaviour 
{
	//variabili di movimento
	private GameObject obiettivo;
	// Use this for initialization
	void Start () 
	{
		//riferimento all'obiettivo(protagonista)
		obiettivo = GameObject.Find ("PROTAGONISTA");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (obiettivo != null) 
		{
			if(Vector3.Distance(transform.position, obiettivo.transform.position) < 50)
			{
				foreach(Transform t in this.transform)
				{
					if(t.name.Equals("cubo"))
					{
						t.renderer.enabled = true;
					}
				}
			}
			else
			{
				foreach(Transform t in this.transform)
				{
					if(t.name.Equals("cubo"))
					{
						t.renderer.enabled = false;
					}
				}
			}

		}
	}
}
