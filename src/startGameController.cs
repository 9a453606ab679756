using UnityEngine;

public class startGameController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (transform.position.y > 30) {
		
			rigidbody.velocity = Vector3.zero;
		}
	}
	

}
