/*
 * Shows the help pages. Start builds seven page texts. Update then rewrites, every frame, the text
 * of each child whose name contains "Text_help" with the page chosen in helpController, in yellow
 * bold italic.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class popolaHelp : MonoBehaviour 
{
	/// <summary>
	/// Shared static list, rebuilt on every Start. Page n of helpController is entry n-1.
	/// </summary>
	public static List<string> messaggi;
		
	// Use this for initialization
	void Start () 
	{
		// The number of entries added here must equal helpController.MAX_PAGES (7). Otherwise
		// paging reaches an index outside the list.
		messaggi = new List<string> ();
		//aggiungo i messaggi delle pagine di help
		messaggi.Add ("Mouse move: rotation of the protagonist.\nMouse click: movement of the protagonist.\nSpacebar: gunshot.\nKey 'E': grouping of prisoners near the selected point.\nEscape: exit game.\n\n(You can group only prisoners near the 'Group Point', \nie those who are inside the large colored target.)");
		messaggi.Add ("The aim of the game is to save a number of prisoners \nin the maze of each level, and to do this you have to \ngroup them and bring them to a save point placed randomly within the maze.");
		messaggi.Add ("The groups of prisoners are scattered randomly \nin the path of each level, and to find them you'll have to \nexplorethe maze by seeking help from the map on the top screen.");
		messaggi.Add ("Enemy bases are scattered randomly in the path, \nand these bases are colored red.\nThe save point instead is colored blue.");
		messaggi.Add ("Each level is a maze that is always different, \nunpredictable and randomly generated, as well as lights and lighting used in the level.\nIn this way the game dynamics are always new.");
		messaggi.Add ("The number of levels is infinite, as well as the score that can be achieved. \nAre stored up to 100 high scores and statistics, \nso we challenge everyone to become legends and heroes!");
		messaggi.Add ("With the advance of the levels, the game gets bigger, richer and difficult. \nThe number of enemy bases increase with advancing levels, \nas the number of prisoners to be saved.");
		print (messaggi [0]);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//aggiorna la pagina di help
		foreach(Transform t in this.transform)
		{
			if(t.name.Contains("Text_help"))
			{
				t.gameObject.GetComponent<Text>().color = Color.yellow;
				t.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
				// Needs helpController.pagina between 1 and the message count. The static's
				// default of 0, before helpController.Start sets it, would index -1.
				t.gameObject.GetComponent<Text>().text = messaggi[helpController.pagina-1];
			}
		}
	}
}
