/*
 * Loads the nemicoGenerico prefab and, if it is found, spawns one at this object's x and z at
 * height 2, repeating from a 10-second delay.
 */
using UnityEngine;

public class covoNemicoController : MonoBehaviour {
	
	private GameObject nemico;
	
	public float frequenzaPerPiazzare;
	
	// Use this for initialization
	void Start () {

		nemico=(GameObject)Resources.Load("prefabs/nemicoGenerico");
		if (nemico!=null)
		{
			// The interval is read only here, so changing frequenzaPerPiazzare later has no
			// effect.
			InvokeRepeating("piazzaNemico",10,frequenzaPerPiazzare);	
		}
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	
	void piazzaNemico()
	{
		Instantiate(nemico,new Vector3(transform.position.x,2,transform.position.z),Quaternion.identity);
	}
	
	
	
}
