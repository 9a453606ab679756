/*
 * Spins the object every frame by rotazioneX, rotazioneY and rotazioneZ per second, scaled by
 * frame time.
 */
using UnityEngine;

public class RuotaSuTuttiGliAssi : MonoBehaviour {

	public float rotazioneX;
	public float rotazioneY;
	public float rotazioneZ;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(rotazioneX*Time.deltaTime,rotazioneY*Time.deltaTime,rotazioneZ*Time.deltaTime);
	}
}
