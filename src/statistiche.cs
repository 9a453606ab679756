/*
 * Game-wide counters kept as static fields so any script can update them without a reference to an
 * instance. Shots and kills are counted from the shot script.
 */
using UnityEngine;

public class statistiche : MonoBehaviour {
	
	// statitiche in game:
	
	public static int level;
	
	public static int score;
	public static float time;
	public static int prisoner_saved;
	
	public static int enemies_killed;
	public static int captives_killed;
	public static int shots;
	
	public static int levels_started;
	public static int levels_completed;
	public static int num_game_overs;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Sets all ten counters to zero, including the totals across games such as levels_started and
	/// num_game_overs.
	/// </summary>
	public static void reset(){
		level = 0;
		
		score = 0;
		time = 0;
		prisoner_saved = 0;
		
		enemies_killed = 0;
		captives_killed = 0;
		shots = 0;
		
		levels_started = 0;
		levels_completed = 0;
		num_game_overs = 0;
	}
}
