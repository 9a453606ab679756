/*
 * Widens its object in x and z at 50 per second from its start scale and destroys it once z passes
 * grandezza. It is tinted with colore every frame.
 */
using UnityEngine;

public class auraEsplosivaController : MonoBehaviour {

	private float scalaX;
	private float scalaY;
	private float scalaZ;
	
	public float grandezza;
	public Color colore;
	
	// Use this for initialization
	void Start () {
		
		scalaX=transform.localScale.x;
		scalaY=transform.localScale.y;
		scalaZ=transform.localScale.z;
	}
	
	// Update is called once per frame
	void Update () {

		aumentaScala();
		
		// For example, a start z of 1 with grandezza 50 lasts about one second.
		if(scalaZ>grandezza)
		{
			Destroy(gameObject);
		}
	}


	void aumentaScala()
	{
		scalaX+=50*Time.deltaTime;
		scalaZ+=50*Time.deltaTime;
		transform.localScale=new Vector3(scalaX,scalaY,scalaZ);
		renderer.material.SetColor("_TintColor",colore);
	}
}
