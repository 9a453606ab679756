/*
 * Start-of-level screen shown under slowed game time. Start picks one of seven help messages at
 * random and rebuilds the static message list. Each frame, Update finds child objects by name and
 * rewrites their texts from the level settings held in generatoreMondo. OnDestroy restores normal
 * time, so the slowdown lasts only while this object exists. The fire button is polled each frame
 * and, in certain game-over and level-completed state pairs, switches the message to a loading
 * notice.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class startGameGui : MonoBehaviour {

	bool puoiProcedere;
	public static List<string> messaggi;
	int indice;
	GameObject buttonFIRE;
	
	// Use this for initialization
	void Start () {
		
		puoiProcedere = false;
		
		Time.timeScale = 0.3f; // rallenta il tempo per far apparire il menu di avvio
		
		buttonFIRE = GameObject.Find("GUIButtonFire");
		
		// The integer overload of Random.Range excludes its upper bound, so indice falls in 0 to
		// 6, one for each of the seven messages added below. Adding or removing a message without
		// changing this bound would either leave messages unused or index past the list.
		indice = Random.Range(0,7);
		
		// The list is static but is rebuilt on every Start, so repeated level starts replace it
		// instead of appending duplicate messages.
		messaggi = new List<string>();
		
		messaggi.Add(
		"Mouse move: rotation of the protagonist.\n"+
		"Mouse click: movement of the protagonist.\n"+
		"Spacebar: gunshot.\n"+
		"Key 'E': grouping of prisoners near the selected point.\n"+
		"Escape: exit game.\n\n"+
		"(You can group only prisoners near the 'Group Point', \nie those who are inside the large colored target.)");
		
		messaggi.Add(
		"The aim of the game is to save a number of prisoners \nin the maze of each level, and to do this you have to \n"+
		"group them and bring them to a save point placed randomly within the maze.");
		
		messaggi.Add(
		"The groups of prisoners are scattered randomly \nin the path of each level, and to find them you'll have to \n"+
		"explore the maze by seeking help from the map on the top screen.");
		
		messaggi.Add(
		"Enemy bases are scattered randomly in the path, \nand these bases are colored red.\n"+
		"The save point instead is colored blue.");
		
		messaggi.Add(
		"Each level is a maze that is always different, \n"+
		"unpredictable and randomly generated, as well as lights and lighting used in the level.\n"+
		"In this way the game dynamics are always new.");
		
		messaggi.Add(
		"The number of levels is infinite, as well as the score that can be achieved. \n"+
		"Are stored up to 100 high scores and statistics, \n"+
		"so we challenge everyone to become legends and heroes!");
		
		messaggi.Add(
		"With the advance of the levels, the game gets bigger, richer and difficult. \n"+
		"The number of enemy bases increase with advancing levels, \n"+
		"as the number of prisoners to be saved.");
		
		print("indice "+indice);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Children are matched by a substring of their name, not an exact name. A child whose name
		// matches more than one test is written once per match, with the last match winning.
		foreach(Transform t in transform){
			
			if( t.name.Contains("Text_level") ){
				
				t.gameObject.GetComponent<Text>().text = "LEVEL "+ generatoreMondo.LEVEL+ "\n"+
					"Save "+ generatoreMondo.NUMBER_TO_SAVE + " of "+ generatoreMondo.CAPTIVES+ " captives";
			}
			
			if( t.name.Contains("Text_press") ){
				
				t.gameObject.GetComponent<Text>().text = messaggi[indice];
			}
			
			if( t.name.Contains("Button_killed") ){
				
				// On the buttons the label sits on a nested child, so the search goes one level
				// deeper.
				foreach(Transform t2 in t.transform){
					if( t2.name.Contains("Text") ){
						t2.gameObject.GetComponent<Text>().text = "To save: "+ generatoreMondo.NUMBER_TO_SAVE;
					}
				}
				
			}
			
			if( t.name.Contains("Button_saved") ){
				
				
				foreach(Transform t2 in t.transform){
					if( t2.name.Contains("Text") ){
						t2.gameObject.GetComponent<Text>().text = "Total captives: "+ generatoreMondo.CAPTIVES;
					}
				}
			}
		}
		
		if(buttonFIRE.GetComponent<GestioneTouchButton>().premuto && puoiProcedere==true){
			foreach(Transform t in transform){
			
				if( t.name.Contains("Text_press") && puoiProcedere ){
				
					// se siamo allo start del gioco.
					// Tutte le impostazioni del gioco BOSCO sono state fissate
					
					if( gameLogicController.level_completed==true && gameLogicController.gameOver==false ){
						t.gameObject.GetComponent<Text>().text = "Loading...";
					}
				
					// se si proviene da un Game Over
					
					if( gameLogicController.gameOver==true && gameLogicController.level_completed==false ){
						t.gameObject.GetComponent<Text>().text = "Loading...";
					}
					
				}
	
			}
		}
		
	}
	
	/// <summary>
	/// Restores the speed set in Start. Without this, later scenes would keep running at 0.3 speed.
	/// </summary>
	void OnDestroy(){
		Time.timeScale = 1f; // riporta la velocità normale
	}
}
