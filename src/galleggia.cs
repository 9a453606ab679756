using UnityEngine;

public class galleggia : MonoBehaviour {

	//Velocity or frequency of the motion
	public float velocity = 0f;
	
	public float traslazioneAggiunta = 0f;

	//if true allow the X position to be modified
	public bool cambiaX = false;
	
	//if true allow the Y position to be modified
	public bool cambiaY = false; 

	//if true allow the Z position to be modified
	public bool cambiaZ = false;
	
	private float modificaPosizioneX;
	private float modificaPosizioneY;
	private float modificaPosizioneZ;
	private float sfasamentoX;
	private float sfasamentoY;
	private float sfasamentoZ;


	// Use this for initialization
	void Start () {
		modificaPosizioneX = 0;
		modificaPosizioneY = 0;
		modificaPosizioneZ = 0;
		sfasamentoX = Random.Range(-2f, 2f);
		sfasamentoY = Random.Range(-2f, 2f);
		sfasamentoZ = Random.Range(-2f, 2f);
	}
	
	// Update is called once per frame
	void Update () {
		
		if(cambiaX) modificaPosizioneX = Mathf.Sin(Time.time * velocity + sfasamentoX) * Time.deltaTime * traslazioneAggiunta;
		if(cambiaY) modificaPosizioneY = Mathf.Sin(Time.time * velocity + sfasamentoY) * Time.deltaTime * traslazioneAggiunta;
		if(cambiaZ) modificaPosizioneZ = Mathf.Cos(Time.time * velocity + sfasamentoZ) * Time.deltaTime * traslazioneAggiunta;

		Galleggia();
	}
	
	void Galleggia() {
		float posx = transform.position.x;
		float posy = transform.position.y;
		float posz = transform.position.z;
		transform.position = new Vector3(posx + modificaPosizioneX, posy + modificaPosizioneY, posz + modificaPosizioneZ);
	}

}
