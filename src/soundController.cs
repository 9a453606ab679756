/*
 * Game audio: Start adds a looping background source with a random track, and the suona methods
 * play short effects through the object's audio component.
 */
using UnityEngine;

public class soundController : MonoBehaviour {

	public AudioClip[] musicaSottofondoGame;
	public AudioClip sparo;
	public AudioClip esplosioneNemico;
	public AudioClip collisioneSparo;
	public AudioClip saved;
	public AudioClip suonoScore;
	
	
	private AudioSource audioSotto;
	private AudioSource audioSerpe;
	
	// Use this for initialization
	void Awake () {
		
		
	}
	
	void Start () {
	
		audioSotto = gameObject.AddComponent<AudioSource>();
		// Integer Random.Range excludes 5, so the index is 0 to 4 and the array needs at least
		// five clips.
		audioSotto.clip = musicaSottofondoGame[Random.Range(0,5)];
		audioSotto.loop = true;
		audioSotto.playOnAwake = true;
		audioSotto.volume = 1.0f;
		// A panLevel of 0 makes the music 2D, so its loudness does not depend on where the
		// listener is.
		audioSotto.panLevel = 0f;
		audioSotto.pan = 0f;
		
		audioSotto.Play();		

	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//-----------------------EMIT---------------------
	public void suona_sparo() {
		
		audio.PlayOneShot(sparo);
	}
	
	public void suona_esplosioneNemico() {
		
		audio.PlayOneShot(esplosioneNemico);
	}
	
	public void suona_saved() {
		
		audio.PlayOneShot(saved);
	}
	
	public void suona_scoreUp() {
		
		audio.PlayOneShot(suonoScore);
	}
	
	public void suona_collisioneSparo() {
		
		audio.PlayOneShot(collisioneSparo);
	}

	
	public void spegniSottofondo() {
	
		// Muting by volume leaves the track playing, so turning it back on resumes at the current
		// point.
		audioSotto.volume = 0;
	}
	
	public void accendiSottofondo() {
	
		audioSotto.volume = 1;
	}

}
