using UnityEngine;

public class aboutController : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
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
	
	//funzioni del menu
	
	public void backToHome()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}
		
		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("aboutMenu");
		
		menu.transform.position = new Vector3 (menu.transform.position.x, 10, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, -30, menu1.transform.position.z);
		
		menu.rigidbody.velocity = Vector3.up * 8;
		menu1.rigidbody.velocity = Vector3.zero;
		
		GameObject obj = GameObject.Find ("Main Camera");
		obj.transform.position = new Vector3 (obj.transform.position.x, 3000, obj.transform.position.z);
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
	}
}
