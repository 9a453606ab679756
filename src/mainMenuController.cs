using UnityEngine;

public class mainMenuController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		rigidbody.velocity = Vector3.up * 8;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//centra il menu
		if(transform.position.y > 30)
		{
			rigidbody.velocity = Vector3.zero;
		}
	}
}
