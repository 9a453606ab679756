/*
 * Grows a flat disc from 0 to maxLineSize at 5 per second, then restarts, while keeping it above
 * its parent's x and z.
 */
using UnityEngine;

public class aloneLampeggianteController : MonoBehaviour {
	


	private Transform padre;
	
	public float maxLineSize;
	private float minLineSize;
	private float lineSize;

	// Use this for initialization
	void Start () {

		minLineSize=0;
		lineSize=0;
	}
	
	// Update is called once per frame
	void Update () {
		//----lampeggio
		lineSize+=5*Time.deltaTime;
		// If maxLineSize is 0 or less, the size resets every frame.
		if (lineSize>=maxLineSize)
		{
			lineSize=0;
		}
		transform.localScale=new Vector3(lineSize,0.01f,lineSize);
		
		//--rimane nella posizione del padre-------------
		padre=transform.parent;
		if(padre!=null)
		{
			// y is kept so the halo stays at its own height.
			transform.position=new Vector3(padre.position.x,transform.position.y,padre.position.z);
		}
		
	}
	
}
